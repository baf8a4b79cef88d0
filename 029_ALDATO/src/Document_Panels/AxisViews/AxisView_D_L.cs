/*
 * Shows one axis value and lets the user change it by stepping through the axis positions,
 * choosing or typing in the combo box, or dragging the scroll bar. UpdateView rebuilds the sorted
 * position list from either an explicit set or a start/increment/count sequence, finds the
 * neighbours of the current value and sets the button states and scroll range. Every input path
 * writes the new value to tn__axis.AxisValue, and most also set IsActive. The scroll bar works in
 * thousandths of an axis unit.
 */
using gdml;
using gdml.Nodes;
using Infragistics.Win;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ALDATO.Document_Panels.AxisViews
{
  partial class AxisView_D_L : AxisViewBase
  {
    #region Private Members
    /// <summary>
    /// Filled by UpdateView; the click handlers read .Value and rely on Prev/Next being disabled
    /// while null.
    /// </summary>
    private double? valFirst;
    private double? valPrev;
    private double? valNext;
    private double? valLast;
    private double[] positions;
    #endregion

    public AxisView_D_L(AxisListPanel parentPanel) : base(parentPanel)
    {
      InitializeComponent();
    }

    #region Overrides
    public override void UpdateView()
    {
      base.UpdateView();

      cbValues.ValueList.ValueListItems.Clear();

      List<double> tempPositions;
      if (_Axis.PositionType == AxisPositionType.Set)
        tempPositions = new List<double>(_Axis.PositionSet);
      else
      {
        tempPositions = new List<double>();
        // Example: start 0, increment 0.5, count 3 gives 0, 0.5, 1.0.
        for(int i=0; i < _Axis.SequenceCount;i++)
          tempPositions.Add(_Axis.SequenceStart + i * _Axis.SequenceIncrement);
      }
      tempPositions.Sort();
      positions = tempPositions.ToArray();

      valFirst = positions.Length == 0 ? (double?)null : positions[0];
      valLast = positions.Length == 0 ? (double?)null : positions[positions.Length - 1];

      valPrev = null;
      valNext = null;
      bool surround = false;

      double axisValue = tn__axis._Axis.AxisValue;

      // The neighbour search stops at the first position not below the value. With positions {1,
      // 2, 4}, a value of 2 gives prev 1 and next 4, and a value of 3 gives prev 2 and next 4. If
      // the value exceeds every position, both stay null.
      for (int i = 0; i < positions.Length; i++)
      {
        double v = positions[i];

        cbValues.ValueList.ValueListItems.Add(positions[i], conv.ConvertTo(v, typeof(string)) as string);

        if(!surround)
        {
          // Exact floating-point equality, so a value that is only close to a position counts as
          // falling between positions.
          if(v == axisValue)
          {
            if (i > 0) valPrev = positions[i - 1];
            if (i < positions.Length - 1) valNext = positions[i + 1];
            surround = true;
          }
          else if(v > axisValue)
          {
            if (i > 0) valPrev = positions[i - 1];
            if (i < positions.Length) valNext = positions[i];
            surround = true;
          }
        }
      }

      // First and Last are disabled when the list is empty or the axis already sits on that end.
      btFirst.Enabled = valFirst.HasValue ? valFirst != axisValue : false;
      btPrev.Enabled = valPrev.HasValue;
      btNext.Enabled = valNext.HasValue;
      btLast.Enabled = valLast.HasValue ? valLast != axisValue : false;

      // Fallback, falls irgendwas ungültig daherkommt
      valFirst = valFirst ?? axisValue;
      valLast = valLast ?? axisValue;

      // While updating, IsUpdating is true, so scrollBar_ValueChanged ignores the value changes
      // made here.
      scrollBar.BeginUpdate();
      try
      {
        // Limits 0 to 2.5 give 0 to 2500; the int cast truncates finer fractions.
        scrollBar.Minimum = (int)(tn__axis.LowerLimit * 1000);
        scrollBar.Maximum = (int)(tn__axis.UpperLimit * 1000);
        scrollBar.Value = (int)(axisValue * 1000);

        // For a range of 2500, LargeChange is 250 and SmallChange is 25.
        scrollBar.LargeChange = Math.Max(10, Math.Abs(scrollBar.Maximum - scrollBar.Minimum) / 10);
        scrollBar.SmallChange = Math.Max(1, Math.Abs(scrollBar.Maximum - scrollBar.Minimum) / 100);

        // Widens Maximum by one large change, the usual scroll-bar allowance so the value can
        // reach the upper limit.
        scrollBar.Maximum += scrollBar.LargeChange - 1;
      }
      finally
      {
        scrollBar.EndUpdate(true);
      }

      cbValues.Text = conv.ConvertTo(axisValue, typeof(string)) as string;
    }
    #endregion

    #region Events
    private void cbValues_SelectionChangeCommitted(object sender, EventArgs e)
    {
      SetAxisValue();
    }

    void Editor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // Enter leaves edit mode first so the typed text is committed before it is read.
      if(e.KeyChar == '\r')
      {
        (sender as EditorWithCombo).ExitEditMode(false, true);
        SetAxisValue();
      }
    }

    private void SetAxisValue()
    {
      double v;
      try
      {
        // Value is a list item's double or the typed text; text that does not convert leaves the
        // axis unchanged.
        v = cbValues.Value is string ?
          (double)conv.ConvertFrom(cbValues.Value as string) :
          (double)cbValues.Value;
      }
      catch (Exception)
      {
        return;
      }

      // With limits 0 to 10, a typed 12 becomes 10.
      v = Math.Max(_Axis.LowerLimit, Math.Min(v, _Axis.UpperLimit));

      tn__axis.AxisValue = v;
    }

    private void cbValues_AfterEnterEditMode(object sender, EventArgs e)
    {
      // Removed again in BeforeExitEditMode, so each edit session has the handler attached once.
      cbValues.Editor.KeyPress += Editor_KeyPress;

      // Datenquelle aktivieren:
      IsActive = true;
    }

    private void cbValues_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
    {
      cbValues.Editor.KeyPress -= Editor_KeyPress;
    }

    private void btFirst_Click(object sender, EventArgs e)
    {
      tn__axis.AxisValue = valFirst.Value;

      // Datenquelle aktivieren:
      IsActive = true;
    }

    private void btPrev_Click(object sender, EventArgs e)
    {
      tn__axis.AxisValue = valPrev.Value;

      // Datenquelle aktivieren:
      IsActive = true;
    }

    private void btNext_Click(object sender, EventArgs e)
    {
      tn__axis.AxisValue = valNext.Value;

      // Datenquelle aktivieren:
      IsActive = true;
    }

    private void btLast_Click(object sender, EventArgs e)
    {
      tn__axis.AxisValue = valLast.Value;

      // Datenquelle aktivieren:
      IsActive = true;
    }

    private void scrollBar_ValueChanged(object sender, EventArgs e)
    {
      Infragistics.Win.UltraWinScrollBar.UltraScrollBar s = sender as Infragistics.Win.UltraWinScrollBar.UltraScrollBar;

      if (s.IsUpdating) return;

      // A scroll value of 2500 becomes 2.5.
      double val = (double)(s.Value / 1000.0);

      tn__axis.AxisValue = val;
      cbValues.Text = conv.ConvertTo(val, typeof(string)) as string;

      // Recomputes the neighbours and buttons; its own scroll updates do not re-enter this
      // handler.
      UpdateView();
    }
    #endregion

    internal override void WasActivated(bool activated)
    {
      base.WasActivated(activated);
      // Leaving edit mode on deactivation also fires BeforeExitEditMode, which unhooks the key
      // handler.
      if (!activated)
      {
        if (cbValues.Editor != null)
        {
          bool result = cbValues.Editor.ExitEditMode(true, true);
        }
      }
    }

    private void scrollBar_Click(object sender, EventArgs e)
    {
      IsActive = true;
    }
  }
}
