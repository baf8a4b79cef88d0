/*
 * An axis value editor with no fixed range: a spring-loaded track bar and the mouse wheel nudge
 * AxisValue up or down, and a label can be clicked to type a value. The shared field diff holds
 * the current step. The track bar sets it, and a timer adds it repeatedly while the thumb is held,
 * then resets the thumb to 0 on release. Typed values go straight into AxisValue without clamping
 * and request a redraw. The speed curve is quadratic and scaled by 36 for angular units or by 10
 * otherwise.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ALDATO.Document_Panels.AxisViews
{
    internal class AxisView_C_U : AxisViewBase
    {
        /// <summary>
        /// The step added to AxisValue per timer tick or wheel event. It is signed, and 0 while the
        /// track bar rests.
        /// </summary>
        double diff;

        public AxisView_C_U(AxisListPanel parentPanel) : base(parentPanel)
        {
            InitializeComponent();
        }

        private void lbValue_Click(object sender, EventArgs e)
        {
            tbEditValue.Text = lbValue.Text;
            lbValue.Visible = false;
            tbEditValue.Visible = true;
            tbEditValue.Focus();
            // Leave is hooked for each edit and unhooked before EndEdit or CancelEdit, so each
            // edit ends once.
            tbEditValue.Leave += new EventHandler(tbEditValue_Leave);
            tbEditValue.SelectAll();
            IsActive = true;
        }


        private void tbEditValue_Leave(object sender, EventArgs e)
        {
            tbEditValue.Leave -= new EventHandler(tbEditValue_Leave);
            EndEdit();
        }

        private void tbEditValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\r':
                    {
                        tbEditValue.Leave -= new EventHandler(tbEditValue_Leave);
                        EndEdit();
                        break;
                    }
                case '\u001b':
                    {
                        tbEditValue.Leave -= new EventHandler(tbEditValue_Leave);
                        CancelEdit();
                        break;
                    }
            }
        }

        private void EndEdit()
        {
            try
            {
                // A failed conversion shows its message and reverts without changing AxisValue.
                tn__axis.AxisValue = (double)conv.ConvertFrom(tbEditValue.Text);
            }
            catch (Exception ex)
            {
                DialogResult dlgRes = MessageBox.Show(Program.mainForm, ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CancelEdit();
                return;
            }

            lbValue.Text = tbEditValue.Text;

            tbEditValue.Visible = false;
            lbValue.Visible = true;

            UpdateView();
            // Asks the program for a redraw after a typed value, which the scroll paths here do
            // not request.
            Program.AddUpdateActions(UpdateActions.Redraw);
        }
        
        internal override void WasActivated(bool activated)
        {
            base.WasActivated(activated);
            // Deactivation while the box is open commits the typed text.
            if (!activated)
            {
                if (tbEditValue.Visible)
                {
                    EndEdit();
                }
            }
        }

        private void CancelEdit()
        {
            tbEditValue.Visible = false;
            lbValue.Visible = true;

            UpdateView();
        }

        public override void UpdateView()
        {
            base.UpdateView();
            lbValue.Text = conv.ConvertTo(tn__axis.AxisValue, typeof(string)) as string;
        }

        private void trackBar_ValueObjectChanging(object sender, Infragistics.Win.UltraWinEditors.TrackBarValueChangingEventArgs e)
        {
            // Skips the reset to 0 made in timer_Tick inside BeginUpdate.
            if (trackBar.IsUpdating)
                return;
            diff = (int)e.NewValue;
            // Squaring gives fine control near the center: a thumb at 50 gives 0.25, and at -100
            // gives -1. The sign is kept.
            diff = (Math.Pow(diff / 100, 2) * Math.Sign(diff));
            if (conv.IsAngular)
            {
                // At 50 the step is 9 per tick for angular units and 2.5 otherwise, with a top of
                // 36 or 10 per tick.
                diff *= 36;
            }
            else
            {
                diff *= 10;
            }
            // Starting the timer makes the step repeat for as long as the thumb is held off
            // center.
            timer.Enabled = true;
        }

        public override void OnMouseWheel(object sender, MouseEventArgs e)
        {
            base.OnMouseWheel(sender, e);
            // A wheel delta of 120 gives 40, then 0.16, so one notch moves 5.76 for angular units
            // and 1.6 otherwise. Negative deltas move down.
            diff = e.Delta / 3.0;
            diff = Math.Pow(diff / 100, 2) * Math.Sign(diff);
            if(conv.IsAngular)
            {
                diff *= 36;
            }
            else
            {
                diff *= 10;
            }

            tn__axis.AxisValue += diff;
            lbValue.Text = conv.ConvertTo(tn__axis.AxisValue, typeof(string)) as string;
            UpdateView();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Capture drops when the mouse is released. The bar then springs back to 0 and the
            // timer stops, so no further steps are applied.
            if (!trackBar.Capture)
            {
                timer.Enabled = false;
                diff = 0;
                trackBar.BeginUpdate();
                trackBar.Value = 0;
                trackBar.EndUpdate();
            }
            else
            {
                // While the thumb is held, each tick adds the step last set by
                // trackBar_ValueObjectChanging.
                tn__axis.AxisValue += diff;
                lbValue.Text = conv.ConvertTo(tn__axis.AxisValue, typeof(string)) as string;
                UpdateView();
            }
        }

        private void trackBar_Click(object sender, EventArgs e)
        {
            IsActive = true;
        }
        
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

        #region InitializeComponent

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbEditValue;
        private Infragistics.Win.Misc.UltraLabel lbValue;
        private Infragistics.Win.UltraWinEditors.UltraTrackBar trackBar;
        private System.Windows.Forms.Timer timer;

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxisView_C_U));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.tbEditValue = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lbValue = new Infragistics.Win.Misc.UltraLabel();
            this.trackBar = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tbEditValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // tbEditValue
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.FontData.BoldAsString = resources.GetString("appearance1.FontData.BoldAsString");
            resources.ApplyResources(appearance1, "appearance1");
            this.tbEditValue.Appearance = appearance1;
            this.tbEditValue.BackColor = System.Drawing.SystemColors.Window;
            this.tbEditValue.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.tbEditValue, "tbEditValue");
            this.tbEditValue.Name = "tbEditValue";
            this.tbEditValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbEditValue_KeyPress);
            // 
            // lbValue
            // 
            appearance2.FontData.BoldAsString = resources.GetString("appearance2.FontData.BoldAsString");
            resources.ApplyResources(appearance2, "appearance2");
            this.lbValue.Appearance = appearance2;
            resources.ApplyResources(this.lbValue, "lbValue");
            this.lbValue.Name = "lbValue";
            this.lbValue.Click += new System.EventHandler(this.lbValue_Click);
            // 
            // trackBar
            // 
            resources.ApplyResources(this.trackBar, "trackBar");
            this.trackBar.ButtonSettings.ButtonSize = new System.Drawing.Size(8, 8);
            this.trackBar.ButtonSettings.ShowIncrementButtons = Infragistics.Win.DefaultableBoolean.False;
            this.trackBar.ButtonSettings.ShowMinMaxButtons = Infragistics.Win.DefaultableBoolean.False;
            this.trackBar.LargeChange = 1;
            this.trackBar.MaxValue = 100;
            this.trackBar.MinValue = -100;
            this.trackBar.Name = "trackBar";
            this.trackBar.ViewStyle = Infragistics.Win.UltraWinEditors.TrackBarViewStyle.WindowsVista;
            this.trackBar.ValueObjectChanging += new Infragistics.Win.UltraWinEditors.TrackBarValueChangingEventHandler(this.trackBar_ValueObjectChanging);
            this.trackBar.Click += new System.EventHandler(this.trackBar_Click);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // AxisView_C_U
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbEditValue);
            this.Controls.Add(this.lbValue);
            this.Controls.Add(this.trackBar);
            this.Name = "AxisView_C_U";
            this.Controls.SetChildIndex(this.trackBar, 0);
            this.Controls.SetChildIndex(this.lbValue, 0);
            this.Controls.SetChildIndex(this.tbEditValue, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tbEditValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
