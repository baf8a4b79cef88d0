/*
 * Paints another control's image for an embeddable element, without that control having to be on
 * screen. OnPaint asks the element's owner for the control. It then shifts the graphics origin by
 * the element's rectangle and calls that control's background and paint routines through
 * InvokePaintBackground and InvokePaint. Tooltip elements are only cleared to their resolved back
 * color. Nothing is painted until SetEmbeddableElement has supplied an element, and
 * isDrawingControl stops a nested paint while one is under way.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinEditors
{
  internal class RenderingControlHost : ContainerControl
  {
    /// <summary>
    /// ControlContainerEditorEditAreaUIElement compares itself with this field and reports itself
    /// as not drawn when they match.
    /// </summary>
    internal ControlContainerEmbeddableUIElement controlContainerEmbeddableUIElement;

    /// <summary>
    /// True only while OnPaint is drawing, so a nested OnPaint returns at once.
    /// </summary>
    bool isDrawingControl = false;

    public RenderingControlHost()
      : base()
    {
      // Set the TabStop to false since we don't want to focus this control or its
      // controls.
      // 
      this.TabStop = false;
    }

    public void SetEmbeddableElement(ControlContainerEmbeddableUIElement controlContainerEmbeddableUIElement)
    {
      this.controlContainerEmbeddableUIElement = controlContainerEmbeddableUIElement;
    }
    #region OnPaintBackground
    /// <summary>
    /// Empty override, so no background is erased before OnPaint draws.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
    }
    #endregion // OnPaintBackground

    #region OnPaint
    protected override void OnPaint(PaintEventArgs e)
    {
      if (this.isDrawingControl)
        return;

      if (this.controlContainerEmbeddableUIElement == null)
      {
        return;
      }

      EmbeddableEditorOwnerBase owner = this.controlContainerEmbeddableUIElement.Owner;
      object ownerContext = this.controlContainerEmbeddableUIElement.OwnerContext;
      Control control = owner.GetControl(ownerContext);
      Rectangle elementRect = this.controlContainerEmbeddableUIElement.Rect;

      // The previous flag value is saved and put back afterwards, rather than being reset to
      // false.
      bool temp = this.isDrawingControl;
      this.isDrawingControl = true;


      if (this.controlContainerEmbeddableUIElement.IsToolTip)
      {
        AppearanceData appData = new AppearanceData();
        AppearancePropFlags flag = AppearancePropFlags.BackColor;
        this.controlContainerEmbeddableUIElement.InitAppearanceInternal(ref appData, ref flag);
        Color backColor = appData.BackColor;
        e.Graphics.Clear(backColor);
        this.isDrawingControl = temp;
      }
      else
      {
        System.Drawing.Drawing2D.GraphicsState gs = e.Graphics.Save();

        try
        {
          // Example: for an element rect at (40,10), drawing at (40,10) lands at the host's origin
          // (0,0), while the paint args still clip to the element rect.
          e.Graphics.TranslateTransform(-elementRect.X, -elementRect.Y);

          PaintEventArgs pe = new PaintEventArgs(e.Graphics, elementRect);

          this.InvokePaintBackground(control, pe);
          this.InvokePaint(control, pe);
        }
        finally
        {
          // Restores the transform and the flag even if the control's paint throws.
          e.Graphics.Restore(gs);
          this.isDrawingControl = temp;
        }
      }
    }
    #endregion // OnPaint

    #region OnEnter
    protected override void OnEnter(EventArgs e)
    {
      base.OnEnter(e);
    }

    #endregion // OnEnter

    #region SetBoundsCore

    protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
    {
      // x and y are ignored, so the host always sits at (-32768, -32768); only width and height
      // follow the caller.
      base.SetBoundsCore(short.MinValue, short.MinValue, width, height, specified);
    }

    #endregion //SetBoundsCore
  }
}
