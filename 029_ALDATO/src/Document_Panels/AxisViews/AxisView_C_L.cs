/*
 * A value editor for one axis, with a label, a read-only minimum and maximum, a click-to-edit text
 * box and a scroll bar. Each value entered is clamped to the axis limits. UpdateView copies the
 * axis value and limits into the labels and the scroll bar. The scroll bar works in thousandths of
 * a unit, so scroll bar events turn back into AxisValue by dividing by 1000. Editing starts on a
 * label click and ends on Enter, on leaving the box or on deactivation. It is cancelled on Escape
 * or on a parse error.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

namespace ALDATO.Document_Panels.AxisViews
{
    internal class AxisView_C_L : AxisViewBase
    {
        /// <summary>
        /// Set by scrollBar_Scroll before the matching ValueChanged fires, so that
        /// scrollBar_ValueChanged can see what kind of scroll caused the change.
        /// </summary>
        ScrollEventType scrollEventType = ScrollEventType.EndScroll;

        public AxisView_C_L(AxisListPanel parentPanel) : base(parentPanel)
        {
            InitializeComponent();
            scrollBar.MouseWheel += new MouseEventHandler(scrollBar_MouseWheel);
        }

        void scrollBar_MouseWheel(object sender, MouseEventArgs e)
        {
            // Moves one SmallChange per wheel event in the direction of the delta, clamped to the
            // scroll bar's current range.
            int newValue = scrollBar.Value + Math.Sign(e.Delta) * scrollBar.SmallChange;
            scrollBar.Value = Math.Max(scrollBar.Minimum, Math.Min(newValue, scrollBar.Maximum));
        }

        #region Events
        private void lbValue_Click(object sender, EventArgs e)
        {
            tbEditValue.Text = lbValue.Text;
            lbValue.Visible = false;
            tbEditValue.Visible = true;
            tbEditValue.Focus();
            // Subscribed anew for each edit and removed again before EndEdit or CancelEdit, so one
            // edit ends only once.
            tbEditValue.Leave += new EventHandler(tbEditValue_Leave);
            tbEditValue.SelectAll();
            IsActive = true;
        }

        public override void OnMouseWheel(object sender, MouseEventArgs e)
        {
            base.OnMouseWheel(sender, e);
            if (e.Delta > 0)
            {
                scrollBar.Value = Math.Min(scrollBar.Maximum, scrollBar.Value + scrollBar.SmallChange);
            }
            else
            {
                scrollBar.Value = Math.Max(scrollBar.Minimum, scrollBar.Value - scrollBar.SmallChange);
            }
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
                        // Unhooking Leave first keeps the focus loss that follows hiding the box
                        // from calling EndEdit a second time.
                        tbEditValue.Leave -= new EventHandler(tbEditValue_Leave);
                        EndEdit();
                        break;
                    }
                // Escape drops the typed text and shows the stored value again.
                case '\u001b':
                    {
                        tbEditValue.Leave -= new EventHandler(tbEditValue_Leave);
                        CancelEdit();
                        break;
                    }
            }
        }
        #endregion


        private void EndEdit()
        {
            double newValue;
            try
            {
                // A parse failure shows its message over the main form and reverts, leaving
                // AxisValue unchanged.
                newValue = (double)conv.ConvertFrom(tbEditValue.Text);
            }
            catch (Exception ex)
            {
                DialogResult dlgRes = MessageBox.Show(Program.mainForm, ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CancelEdit();
                return;
            }
            // Out-of-range input is clamped rather than rejected: with limits 0 to 5, typing 7
            // stores 5.
            newValue = Math.Max(_Axis.LowerLimit, Math.Min(newValue, _Axis.UpperLimit));

            tn__axis.AxisValue = newValue;

            tbEditValue.Visible = false;
            lbValue.Visible = true;

            UpdateView();
        }

        private void CancelEdit()
        {
            tbEditValue.Visible = false;
            lbValue.Visible = true;

            UpdateView();
        }

        internal override void WasActivated(bool activated)
        {
            base.WasActivated(activated);
            // Losing activation with the box still open commits the typed value, as if Enter had
            // been pressed.
            if (!activated)
            {
                if (tbEditValue.Visible)
                {
                    EndEdit();
                }
            }
        }

        public override void UpdateView()
        {
            base.UpdateView();
            lbValue.Text = conv.ConvertTo(tn__axis.AxisValue, typeof(string)) as string;
            lbMax.Text = conv.ConvertTo(tn__axis.UpperLimit, typeof(string)) as string;
            lbMin.Text = conv.ConvertTo(tn__axis.LowerLimit, typeof(string)) as string;

            // Changes made between BeginUpdate and EndUpdate leave IsUpdating set, so
            // scrollBar_ValueChanged ignores them and does not write back into the axis.
            scrollBar.BeginUpdate();
            try
            {
                // Limits 0 to 5 with value 2.5 give Minimum 0, Maximum 5000 and Value 2500.
                scrollBar.Minimum = (int)(tn__axis.LowerLimit * 1000);
                scrollBar.Maximum = (int)(tn__axis.UpperLimit * 1000);
                scrollBar.Value = (int)(tn__axis.AxisValue * 1000);

                // For a range of 5000, LargeChange is 500 and SmallChange is 50. The floors of 10
                // and 1 keep the steps nonzero for tiny ranges.
                scrollBar.LargeChange = Math.Max(10, Math.Abs(scrollBar.Maximum - scrollBar.Minimum) / 10);
                scrollBar.SmallChange = Math.Max(1, Math.Abs(scrollBar.Maximum - scrollBar.Minimum) / 100);
                // Widens Maximum to 5499 in the example, so the top thumb position, Maximum -
                // LargeChange + 1, lands exactly on the upper limit.
                scrollBar.Maximum += scrollBar.LargeChange - 1;
            }
            finally
            {
                scrollBar.EndUpdate(true);
            }
        }

        void scrollBar_ValueChanged(object sender, EventArgs e)
        {
            var senderControl = sender as Infragistics.Win.UltraWinScrollBar.UltraScrollBar;
            if(senderControl.IsUpdating)
                return;
            // Converts back from thousandths: 2500 becomes 2.5.
            double newValue = senderControl.Value / 1000.0;
            switch (scrollEventType)
            {
                case ScrollEventType.EndScroll:
                case ScrollEventType.ThumbPosition:
                case ScrollEventType.ThumbTrack:
                    {
                        break;
                    }
                default:
                    {
                        tn__axis.AxisValue = newValue;
                        break;
                    }
            }

            tn__axis.AxisValue = newValue;
            lbValue.Text = conv.ConvertTo(tn__axis.AxisValue, typeof(string)) as string;
            // Rebuilding the scroll bar here runs inside BeginUpdate, so it does not re-enter this
            // handler.
            UpdateView();
        }

        void scrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            scrollEventType = e.Type;
        }


        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }


        #region InitializeComponents
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraLabel lbMin;
        private Infragistics.Win.Misc.UltraLabel lbValue;
        private Infragistics.Win.Misc.UltraLabel lbMax;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar scrollBar;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor tbEditValue;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxisView_C_L));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook2 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.lbMin = new Infragistics.Win.Misc.UltraLabel();
            this.lbValue = new Infragistics.Win.Misc.UltraLabel();
            this.lbMax = new Infragistics.Win.Misc.UltraLabel();
            this.scrollBar = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            this.tbEditValue = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.scrollBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEditValue)).BeginInit();
            this.SuspendLayout();
            // 
            // lbMin
            // 
            resources.ApplyResources(this.lbMin, "lbMin");
            this.lbMin.Name = "lbMin";
            // 
            // lbValue
            // 
            appearance1.FontData.BoldAsString = resources.GetString("appearance1.FontData.BoldAsString");
            resources.ApplyResources(appearance1, "appearance1");
            this.lbValue.Appearance = appearance1;
            resources.ApplyResources(this.lbValue, "lbValue");
            this.lbValue.Name = "lbValue";
            this.lbValue.Click += new System.EventHandler(this.lbValue_Click);
            // 
            // lbMax
            // 
            resources.ApplyResources(appearance20, "appearance20");
            this.lbMax.Appearance = appearance20;
            resources.ApplyResources(this.lbMax, "lbMax");
            this.lbMax.Name = "lbMax";
            // 
            // scrollBar
            // 
            resources.ApplyResources(this.scrollBar, "scrollBar");
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.NonAutoSize = new System.Drawing.Size(80, 17);
            this.scrollBar.ScrollBarInfo.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.scrollBar.ScrollBarInfo.Enabled = true;
            scrollBarLook2.ShowMinMaxButtons = Infragistics.Win.DefaultableBoolean.True;
            this.scrollBar.ScrollBarInfo.ScrollBarLook = scrollBarLook2;
            this.scrollBar.ScrollBarInfo.ScrollTipsEnabled = false;
            this.scrollBar.ScrollBarInfo.SetFocusOnClick = true;
            this.scrollBar.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.WindowsVista;
            this.scrollBar.ShowMinMaxButtons = Infragistics.Win.DefaultableBoolean.True;
            this.scrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrollBar_Scroll);
            this.scrollBar.ValueChanged += new System.EventHandler(this.scrollBar_ValueChanged);
            // 
            // tbEditValue
            // 
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.FontData.BoldAsString = resources.GetString("appearance2.FontData.BoldAsString");
            resources.ApplyResources(appearance2, "appearance2");
            this.tbEditValue.Appearance = appearance2;
            this.tbEditValue.BackColor = System.Drawing.SystemColors.Window;
            this.tbEditValue.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            resources.ApplyResources(this.tbEditValue, "tbEditValue");
            this.tbEditValue.Name = "tbEditValue";
            this.tbEditValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbEditValue_KeyPress);
            // 
            // AxisView_C_L
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tbEditValue);
            this.Controls.Add(this.lbMin);
            this.Controls.Add(this.lbValue);
            this.Controls.Add(this.lbMax);
            this.Controls.Add(this.scrollBar);
            this.Name = "AxisView_C_L";
            this.Controls.SetChildIndex(this.scrollBar, 0);
            this.Controls.SetChildIndex(this.lbMax, 0);
            this.Controls.SetChildIndex(this.lbValue, 0);
            this.Controls.SetChildIndex(this.lbMin, 0);
            this.Controls.SetChildIndex(this.tbEditValue, 0);
            ((System.ComponentModel.ISupportInitialize)(this.scrollBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbEditValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
