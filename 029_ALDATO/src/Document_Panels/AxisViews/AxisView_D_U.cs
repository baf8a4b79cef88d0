/*
 * Shows one axis as a stepping control. UpdateView builds a sorted list of positions, from either
 * an explicit set or a start-plus-increment sequence, fills the combo with them, and works out the
 * previous and next positions around the current axis value. The prev/next buttons jump to those
 * positions. The combo applies a picked or typed value. While the mouse holds the track bar, it
 * nudges the value on each timer tick. Every path writes tn__axis.AxisValue; the timer path also
 * calls UpdateView after each step.
 */
namespace ALDATO.Document_Panels.AxisViews
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    internal partial class AxisView_D_U : AxisViewBase
    {
        /// <summary>
        /// Both targets are null only when the axis has no positions, which is also the only case
        /// that disables the buttons.
        /// </summary>
        private double? valPrev = null;
        private double? valNext = null;
        /// <summary>
        /// Ascending copy of the axis positions, rebuilt on every UpdateView.
        /// </summary>
        private double[] positions;

        public AxisView_D_U(AxisListPanel parentPanel)
            : base(parentPanel)
        {
            InitializeComponent();
        }

        public override void UpdateView()
        {
            base.UpdateView();

            this.cbValues.ValueList.ValueListItems.Clear();
            List<double> pos = new List<double>();

            if (this._Axis.PositionType == gdml.Nodes.AxisPositionType.Explicit)
            {
                pos = new List<double>(this._Axis.PositionSet);
            }
            else
            {
                pos = new List<double>();
                for (int i = 0; i < this._Axis.SequenceCount; i++)
                    pos.Add(this._Axis.SequenceStart + i * this._Axis.SequenceIncrement);
            }

            pos.Sort();
            this.positions = pos.ToArray();

            // Defaults wrap around: with no match, prev is the last position and next is the
            // first.
            this.valPrev = positions.Length > 0 ? (double?)positions[positions.Length - 1] : null;
            this.valNext = positions.Length > 0 ? (double?)positions[0] : null;

            bool found = false;
            var value = this.tn__axis._Axis.AxisValue;
            for (int i = 0; i < positions.Length; i++)
            {
                var val = positions[i];
                var item = this.cbValues.ValueList.ValueListItems.Add(positions[i], this.conv.ConvertTo(positions[i], typeof(string)) as string);

                if (!found)
                {
                    // For positions {0,10,20}: value 10 gives prev 0 and next 20; value 5 gives
                    // prev 0 and next 10; value 20 keeps the wrapped default next 0; value 25
                    // matches nothing and keeps prev 20, next 0.
                    if (val == value)
                    {
                        if (i > 0)
                            this.valPrev = positions[i - 1];
                        if (i < positions.Length - 1)
                            this.valNext = positions[i + 1];
                        found = true;
                    }
                    else if (val > value)
                    {
                        if (i > 0)
                            this.valPrev = positions[i - 1];
                        this.valNext = positions[i];
                        found = true;
                    }
                }
            }

            this.btPrev.Enabled = valPrev.HasValue;
            this.btNext.Enabled = valNext.HasValue;
            this.cbValues.Text = this.conv.ConvertTo(value, typeof(string)) as string;
        }

        private void trackBar_ValueObjectChanging(object sender, Infragistics.Win.UltraWinEditors.TrackBarValueChangingEventArgs e)
        {
            if (this.trackBar.IsUpdating)
                return;
            var val = (int)e.NewValue;
            // Squaring makes small drags fine and large drags fast while keeping the sign. For
            // example, 50 gives 0.25, scaled to 9 if angular or 2.5 otherwise; -100 gives -36 or
            // -10.
            this.diff = Math.Pow(((double)val) / 100.0, 2.0) * Math.Sign(val);
            if (this.conv.IsAngular)
                this.diff = this.diff * 36;
            else
                this.diff = this.diff * 10;
            this.timer.Enabled = true;
        }

        /// <summary>
        /// Step added to the axis value on each timer tick while the track bar is held.
        /// </summary>
        private double diff = 0.0;

        private void timer_Tick(object sender, EventArgs e)
        {
            // Once the mouse releases the bar, the timer stops. The bar is then reset to 0 inside
            // BeginUpdate/EndUpdate so that the changing handler's IsUpdating check skips the
            // reset instead of restarting the timer.
            if (!this.trackBar.Capture)
            {
                this.timer.Enabled = false;
                this.diff = 0.0;
                this.trackBar.BeginUpdate();
                this.trackBar.Value = 0;
                this.trackBar.EndUpdate();
                return;
            }
            this.tn__axis.AxisValue = this.tn__axis.AxisValue + this.diff;
            this.cbValues.Text = this.conv.ConvertTo(this.tn__axis._Axis.AxisValue, typeof(string)) as string;
            this.UpdateView();
        }
        
        private void Editor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                (sender as Infragistics.Win.EditorWithCombo).ExitEditMode(false, true);
                this.SetAxisValue();
            }
        }

        private void SetAxisValue()
        {
            double val;
            try
            {
                // A typed entry arrives as a string and is parsed through conv; a picked item
                // carries its double value. Any conversion failure returns and leaves the axis
                // value unchanged.
                val = this.cbValues.Value is string ? (double)this.conv.ConvertFrom(this.cbValues.Value as string) : (double)this.cbValues.Value;
            }
            catch (Exception)
            {
                return;
            }
            this.tn__axis.AxisValue = val;
        }


        private void cbValues_AfterEnterEditMode(object sender, EventArgs e)
        {
            // Attached on entering edit mode and detached before exit, so Enter is handled once
            // per edit session.
            this.cbValues.Editor.KeyPress += Editor_KeyPress;
            this.IsActive = true;
        }

        private void cbValues_BeforeExitEditMode(object sender, Infragistics.Win.BeforeExitEditModeEventArgs e)
        {
            this.cbValues.Editor.KeyPress -= Editor_KeyPress;
        }

        private void cbValues_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.SetAxisValue();
        }

        private void btPrev_Click(object sender, EventArgs e)
        {
            // Relies on the button being disabled whenever valPrev is null.
            this.tn__axis.AxisValue = this.valPrev.Value;
            this.IsActive = true;
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            this.tn__axis.AxisValue = this.valNext.Value;
            this.IsActive = true;
        }

        private void trackBar_Click(object sender, EventArgs e)
        {
            this.IsActive = true;
        }

        internal override void WasActivated(bool activated)
        {
            base.WasActivated(activated);

            if (!activated)
            {
                if (this.cbValues.Editor != null)
                {
                    // Leaving the view closes any open combo edit.
                    var exit = this.cbValues.Editor.ExitEditMode(true, true);
                }
            }
        }
    }
}
