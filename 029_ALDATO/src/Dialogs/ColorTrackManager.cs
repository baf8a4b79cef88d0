/*
 * Keeps a colour picker, six sliders and six numeric editors inside one dialog group showing the
 * same colour, both as RGB and as HSV. The controls are looked up by name from a tag. An edit on
 * any of them goes to RGB_ValueChanged, HSV_ValueChanged or picker_ColorChanged, which write the
 * new value into all the other controls while a shared flag blocks the events those writes raise.
 * Each handler then ends in OnValueChanged. The picker's Color is the stored value, and _h, _s, _v
 * cache its HSV form: hue 0–359, saturation and value 0–255. A checkbox turns all the editors on
 * or off together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using BrateTor.SimNCApiBasics;

namespace ALDATO.Dialogs
{
  internal class ColorTrackManager : IDisposable
  {
    private readonly Control grp;
    private readonly UltraCheckEditor enabled;
    private readonly UltraColorPicker picker;
    private readonly UltraTrackBar tbR, tbG, tbB, tbH, tbS, tbV;
    private readonly UltraNumericEditor numR, numG, numB, numH, numS, numV;
    /// <summary>
    /// Cached HSV of the picker colour, rewritten from RGB by OnValueChanged after every change.
    /// </summary>
    private int _h = 0, _s = 0, _v = 0;
    /// <summary>
    /// Set while a handler writes to the other controls, so the ValueChanged and ColorChanged
    /// events those writes raise return at once instead of recursing.
    /// </summary>
    private bool valueChangedLock;

    /// <summary>
    /// Every control name is a fixed prefix plus tag, e.g. tag "Fill" needs "tbrFill", "numrFill"
    /// and "lblrFill". A missing one throws KeyNotFoundException from FindControl, so the group
    /// must contain all twenty of them.
    /// </summary>
    public ColorTrackManager(Control grp, string tag)
    {
      this.grp = grp;
      FindControl(grp, out enabled, "chc{0}", tag);
      enabled.CheckedValueChanged += enabled_CheckedValueChanged;
      FindControl(grp, out picker, "picker{0}", tag);
      picker.ColorChanged += picker_ColorChanged;

      UltraLabel lbl;

      FindControl(grp, out tbR, "tbr{0}", tag);
      tbR.DrawFilter = new DF_R(this, tbR);
      tbR.ValueChanged += RGB_ValueChanged;
      tbR.ThumbAppearance.Image = Properties.Resources.ColorThumb;
      tbR.ThumbAppearance.BackColor = Color.Transparent;
      tbR.GotFocus += (sender, args) => tbR.ThumbAppearance.Image = Properties.Resources.ColorThumbFocus;
      tbR.LostFocus += (sender, args) => tbR.ThumbAppearance.Image = Properties.Resources.ColorThumb;
      FindControl(grp, out numR, "numr{0}", tag);
      numR.ValueChanged += RGB_ValueChanged;

      FindControl(grp, out lbl, "lblr{0}", tag);
      // The slider is placed at the label's right edge, on the label's top, and stretched up to
      // the numeric editor's left edge. The other five sliders are laid out the same way.
      tbR.Location = new Point(lbl.Right, lbl.Top);
      tbR.Width = numR.Left - lbl.Right;


      FindControl(grp, out tbG, "tbg{0}", tag);
      tbG.DrawFilter = new DF_G(this, tbG);
      tbG.ValueChanged += RGB_ValueChanged;
      tbG.ThumbAppearance.Image = Properties.Resources.ColorThumb;
      tbG.ThumbAppearance.BackColor = Color.Transparent;
      tbG.GotFocus += (sender, args) => tbG.ThumbAppearance.Image = Properties.Resources.ColorThumbFocus;
      tbG.LostFocus += (sender, args) => tbG.ThumbAppearance.Image = Properties.Resources.ColorThumb;
      FindControl(grp, out numG, "numg{0}", tag);
      numG.ValueChanged += RGB_ValueChanged;

      FindControl(grp, out lbl, "lblg{0}", tag);
      tbG.Location = new Point(lbl.Right, lbl.Top);
      tbG.Width = numG.Left - lbl.Right;


      FindControl(grp, out tbB, "tbb{0}", tag);
      tbB.DrawFilter = new DF_B(this, tbB);
      tbB.ValueChanged += RGB_ValueChanged;
      tbB.ThumbAppearance.Image = Properties.Resources.ColorThumb;
      tbB.ThumbAppearance.BackColor = Color.Transparent;
      tbB.GotFocus += (sender, args) => tbB.ThumbAppearance.Image = Properties.Resources.ColorThumbFocus;
      tbB.LostFocus += (sender, args) => tbB.ThumbAppearance.Image = Properties.Resources.ColorThumb;
      FindControl(grp, out numB, "numb{0}", tag);
      numB.ValueChanged += RGB_ValueChanged;

      FindControl(grp, out lbl, "lblb{0}", tag);
      tbB.Location = new Point(lbl.Right, lbl.Top);
      tbB.Width = numB.Left - lbl.Right;


      FindControl(grp, out tbH, "tbh{0}", tag);
      tbH.DrawFilter = new DF_H(this, tbH);
      tbH.ValueChanged += HSV_ValueChanged;
      tbH.ThumbAppearance.Image = Properties.Resources.ColorThumb;
      tbH.ThumbAppearance.BackColor = Color.Transparent;
      tbH.GotFocus += (sender, args) => tbH.ThumbAppearance.Image = Properties.Resources.ColorThumbFocus;
      tbH.LostFocus += (sender, args) => tbH.ThumbAppearance.Image = Properties.Resources.ColorThumb;
      FindControl(grp, out numH, "numh{0}", tag);
      numH.ValueChanged += HSV_ValueChanged;

      FindControl(grp, out lbl, "lblh{0}", tag);
      tbH.Location = new Point(lbl.Right, lbl.Top);
      tbH.Width = numH.Left - lbl.Right;


      FindControl(grp, out tbS, "tbs{0}", tag);
      tbS.DrawFilter = new DF_S(this, tbS);
      tbS.ValueChanged += HSV_ValueChanged;
      tbS.ThumbAppearance.Image = Properties.Resources.ColorThumb;
      tbS.ThumbAppearance.BackColor = Color.Transparent;
      tbS.GotFocus += (sender, args) => tbS.ThumbAppearance.Image = Properties.Resources.ColorThumbFocus;
      tbS.LostFocus += (sender, args) => tbS.ThumbAppearance.Image = Properties.Resources.ColorThumb;
      FindControl(grp, out numS, "nums{0}", tag);
      numS.ValueChanged += HSV_ValueChanged;

      FindControl(grp, out lbl, "lbls{0}", tag);
      tbS.Location = new Point(lbl.Right, lbl.Top);
      tbS.Width = numS.Left - lbl.Right;


      FindControl(grp, out tbV, "tbv{0}", tag);
      tbV.DrawFilter = new DF_V(this, tbV);
      tbV.ValueChanged += HSV_ValueChanged;
      tbV.ThumbAppearance.Image = Properties.Resources.ColorThumb;
      tbV.ThumbAppearance.BackColor = Color.Transparent;
      tbV.GotFocus += (sender, args) => tbV.ThumbAppearance.Image = Properties.Resources.ColorThumbFocus;
      tbV.LostFocus += (sender, args) => tbV.ThumbAppearance.Image = Properties.Resources.ColorThumb;
      FindControl(grp, out numV, "numv{0}", tag);
      numV.ValueChanged += HSV_ValueChanged;

      FindControl(grp, out lbl, "lblv{0}", tag);
      tbV.Location = new Point(lbl.Right, lbl.Top);
      tbV.Width = numV.Left - lbl.Right;

      // Applies the initial checkbox state to all editors and raises ValueChanged once with the
      // picker's current colour.
      enabled_CheckedValueChanged(enabled, EventArgs.Empty);
    }

    public Color Value
    {
      get { return picker.Color; }
      set
      {
        // When the colour is unchanged, the handler is called directly, so the sliders and editors
        // are still resynchronised and ValueChanged still fires.
        if (picker.Color != value)
          picker.Color = value;
        else
          picker_ColorChanged(picker, EventArgs.Empty);
      }
    }

    public bool Enabled
    {
      get { return enabled.Checked; }
      set { enabled.Checked = value; }
    }

    public int R => picker.Color.R;
    public int G => picker.Color.G;
    public int B => picker.Color.B;
    public int H => _h;
    public int S => _s;
    public int V => _v;

    public event EventHandler ValueChanged;
    /// <summary>
    /// HSV is recomputed from the picker's RGB here, so after an HSV edit, H, S and V report the
    /// values derived back from the rounded RGB.
    /// </summary>
    protected void OnValueChanged()
    {
      RGB2HSV(R, G, B, out _h, out _s, out _v);
      ValueChanged?.Invoke(this, EventArgs.Empty);
      picker.Refresh();
      tbR.Refresh();
      tbG.Refresh();
      tbB.Refresh();
      tbH.Refresh();
      tbS.Refresh();
      tbV.Refresh();
    }

    /// <summary>
    /// Fills in the name pattern with the tag and requires a child of type T with that name. A null
    /// group, a missing name or a wrong type all throw KeyNotFoundException.
    /// </summary>
    private static void FindControl<T>(Control grp, out T ctrl, string name, string tag) where T : Control
    {
      name = string.Format(name, tag);
      ctrl = grp?.Controls[name] as T;
      if (ctrl == null)
        throw new KeyNotFoundException();
    }

    private void enabled_CheckedValueChanged(object sender, EventArgs e)
    {
      bool enabled = this.enabled.Checked;
      picker.Enabled = enabled;
      tbR.Enabled = tbG.Enabled = tbB.Enabled = tbH.Enabled = tbS.Enabled = tbV.Enabled = enabled;
      numR.Enabled = numG.Enabled = numB.Enabled = numH.Enabled = numS.Enabled = numV.Enabled = enabled;
      OnValueChanged();
    }

    private static double ToNorm(int b) =>  b / 255.0;
    /// <summary>
    /// Rounds half up, e.g. 0.5 gives floor(127.5 + 0.5) = 128.
    /// </summary>
    private static int ToByte(double d) => (int)Math.Floor(d * 255.0 + 0.5);

    private void picker_ColorChanged(object sender, EventArgs e)
    {
      // Returns when the colour change was caused by RGB_ValueChanged or HSV_ValueChanged setting
      // the picker.
      if (valueChangedLock)
        return;

      try
      {
        valueChangedLock = true;

        var num = numR; num.Value = (int)(tbR.Value = picker.Color.R); tbR.Refresh();
        num = numG; num.Value = (int)(tbG.Value = picker.Color.G); tbG.Refresh();
        num = numB; num.Value = (int)(tbB.Value = picker.Color.B); tbB.Refresh();

        RGB2HSV(picker.Color.R, picker.Color.G, picker.Color.B, out _h, out _s, out _v);

        num = numH; num.Value = (int)(tbH.Value = _h); tbH.Refresh();
        num = numS; num.Value = (int)(tbS.Value = _s); tbS.Refresh();
        num = numV; num.Value = (int)(tbV.Value = _v); tbV.Refresh();
      }
      finally
      {
        // Clearing the lock in finally keeps the manager responsive even if a control rejects a
        // value, and ValueChanged is raised in every case.
        valueChangedLock = false;
        OnValueChanged();
      }
    }

    /// <summary>
    /// Takes the tag from the sender's name minus its prefix, e.g. "tbr" + tag becomes "r" + tag,
    /// which leads to "numr" + tag.
    /// </summary>
    private void TrackBar_2_Numeric(string tag)
    {
      var tb = grp.Controls["tb" + tag] as UltraTrackBar;
      var nm = grp.Controls["num" + tag] as UltraNumericEditor;
      nm.Value = tb.Value;
    }
    private void Numeric_2_TrackBar(string tag)
    {
      var tb = grp.Controls["tb" + tag] as UltraTrackBar;
      var nm = grp.Controls["num" + tag] as UltraNumericEditor;
      tb.Value = (int)nm.Value;
    }
    /// <summary>
    /// Example: (255, 128, 0) gives mi = 1 and mx = 0, and the red branch gives H = 0.502 × 60 =
    /// 30.1, so h = 30, s = 255, v = 255.
    /// </summary>
    public static void RGB2HSV(int r, int g, int b, out int h, out int s, out int v)
    {
      double R = ToNorm(r), G = ToNorm(g), B = ToNorm(b);
      double H = 0, mx, mi;
      // Here mx holds the smallest channel and mi the largest, so mi − mx is the chroma.
      mx = Math.Min(R, Math.Min(G, B));
      mi = Math.Max(R, Math.Max(G, B));
      if (BS.IsEqual(mi, mx))
        H = 0;
      else if (BS.IsEqual(mi, R))
        H = (0 + ((G - B) / (mi - mx))) * 60;
      else if (BS.IsEqual(mi, G))
        H = (2 + ((B - R) / (mi - mx))) * 60;
      else if (BS.IsEqual(mi, B))
        H = (4 + ((R - G) / (mi - mx))) * 60;
      // The red branch gives a negative hue when B > G, and this wraps it into 0–360.
      if (H < 0)
        H += 360;
      // Saturation is 0 for black, because that would otherwise divide by zero.
      double S, V = mi;
      if (BS.IsZero(mi))
        S = 0;
      else
        S = (mi - mx) / mi;

      h = (int)Math.Floor(H + 0.5);
      // A hue that rounds to 360, e.g. 359.6, wraps to 0.
      if (h >= 360) h -= 360;
      s = ToByte(S);
      v = ToByte(V);
    }
    /// <summary>
    /// Hue is in degrees 0–359 and s, v in 0–255. Example: (30, 255, 255) gives i = 0, f = 0.5, p =
    /// 0, q = t = 0.5, so the result is (255, 128, 0).
    /// </summary>
    public static void HSV2RGB(out int r, out int g, out int b, int h, int s, int v)
    {
      double H = h, S = ToNorm(s), V = ToNorm(v);
      double R, G, B, i, f, p, q, t;
      // i is the 60-degree sector of the hue and f the fraction within it. Sector 6 is treated
      // like sector 0, and any other value falls to the last branch (sector 5).
      i = Math.Floor(H / 60.0);
      f = H / 60.0 - i;
      p = V * (1 - S);
      q = V * (1 - S * f);
      t = V * (1 - S * (1 - f));
      if (Math.Abs(i) < 0.00001 || Math.Abs(i - 6) < 0.00001)
      { R = V; G = t; B = p; }
      else if (Math.Abs(i - 1) < 0.00001)
      { R = q; G = V; B = p; }
      else if (Math.Abs(i - 2) < 0.00001)
      { R = p; G = V; B = t; }
      else if (Math.Abs(i - 3) < 0.00001)
      { R = p; G = q; B = V; }
      else if (Math.Abs(i - 4) < 0.00001)
      { R = t; G = p; B = V; }
      else
      { R = V; G = p; B = q; }

      r = ToByte(R);
      g = ToByte(G);
      b = ToByte(B);
    }
    /// <summary>
    /// Copies the edited slider or editor into its partner, builds the picker colour from the three
    /// RGB sliders, then writes the matching HSV into the H, S and V controls.
    /// </summary>
    private void RGB_ValueChanged(object sender, EventArgs e)
    {
      if (valueChangedLock)
        return;

      try
      {
        valueChangedLock = true;

        // The prefix lengths match the names, "tb" is two characters and "num" three, so the
        // remainder is the channel letter plus tag.
        if (sender is UltraTrackBar)
          TrackBar_2_Numeric((sender as Control).Name.Substring(2));
        else
          Numeric_2_TrackBar((sender as Control).Name.Substring(3));

        picker.Color = Color.FromArgb(tbR.Value, tbG.Value, tbB.Value);

        RGB2HSV(R, G, B, out _h, out _s, out _v);

        var num = numR; num.Value = (int)(tbR.Value = R); 
        num = numG; num.Value = (int)(tbG.Value = G); 
        num = numB; num.Value = (int)(tbB.Value = B); 

        num = numH; num.Value = (int)(tbH.Value = _h); 
        num = numS; num.Value = (int)(tbS.Value = _s); 
        num = numV; num.Value = (int)(tbV.Value = _v);

        tbH.Refresh();
        tbS.Refresh();
        tbV.Refresh();
        tbR.Refresh();
        tbG.Refresh();
        tbB.Refresh();
      }
      finally
      {
        valueChangedLock = false;
        OnValueChanged();
      }

    }
    /// <summary>
    /// Converts the three HSV sliders into RGB and pushes the RGB result into the picker and the R,
    /// G and B controls. The H, S and V controls keep the values the user set.
    /// </summary>
    private void HSV_ValueChanged(object sender, EventArgs e)
    {
      if (valueChangedLock)
        return;

      try
      {
        valueChangedLock = true;

        if (sender is UltraTrackBar)
          TrackBar_2_Numeric((sender as Control).Name.Substring(2));
        else
          Numeric_2_TrackBar((sender as Control).Name.Substring(3));

        _h = tbH.Value;
        // The casts assume the S and V sliders stay within 0–255.
        _s = (byte)tbS.Value;
        _v = (byte)tbV.Value;

        HSV2RGB(out var r, out var g, out var b, _h, _s, _v);
        picker.Color = Color.FromArgb(r, g, b);

        // H, S and V still return the fields set above, because OnValueChanged has not run yet
        // while the lock is held.
        var num = numH; num.Value = (int)(tbH.Value = H); 
        num = numS; num.Value = (int)(tbS.Value = S); 
        num = numV; num.Value = (int)(tbV.Value = V);

        num = numR; num.Value = (int)(tbR.Value = r); 
        num = numG; num.Value = (int)(tbG.Value = g); 
        num = numB; num.Value = (int)(tbB.Value = b); 

        tbH.Refresh();
        tbS.Refresh();
        tbV.Refresh();
        tbR.Refresh();
        tbG.Refresh();
        tbB.Refresh();

        // restore actual color
        picker.Color = Color.FromArgb(R, G, B);
      }
      finally
      {
        valueChangedLock = false;
        OnValueChanged();
      }
    }

    /// <summary>
    /// The finalizer passes false, so it releases no controls.
    /// </summary>
    ~ColorTrackManager()
    {
      Dispose(false);
    }

    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only an explicit Dispose call releases the picker, checkbox, sliders and editors. The labels
    /// and the group itself are left alone.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (disposing)
      {
        enabled?.Dispose();
        picker?.Dispose();
        tbR?.Dispose();
        tbG?.Dispose();
        tbB?.Dispose();
        tbH?.Dispose();
        tbS?.Dispose();
        tbV?.Dispose();
        numR?.Dispose();
        numG?.Dispose();
        numB?.Dispose();
        numH?.Dispose();
        numS?.Dispose();
        numV?.Dispose();
      }
    }
    #endregion
  }
}
