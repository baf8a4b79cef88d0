using System.Diagnostics;
using System.Drawing;

namespace Infragistics.Win.UltraWinEditors
{
  #region ControlContainerEditorEditAreaUIElement

  /// <summary>
  /// EmbeddableElement for drawing the text of the cell value
  /// </summary>
  public class ControlContainerEditorEditAreaUIElement : UIElement
  {
    #region Private Members

    private ControlContainerEmbeddableUIElement controlContainerEmbeddableUIElement;

    #endregion Private Members

    #region Constructor

    public ControlContainerEditorEditAreaUIElement(ControlContainerEmbeddableUIElement controlContainerEmbeddableUIElement)
      : base(controlContainerEmbeddableUIElement)
    {
      this.Initialize(controlContainerEmbeddableUIElement);
    }

    #endregion Constructor

    /// <summary>
    /// Initializes this element.
    /// </summary>
    public void Initialize(ControlContainerEmbeddableUIElement controlContainerEmbeddableUIElement)
    {
      // Called again when the element is reused by a later layout, so it must reset all per-host
      // state.
      this.controlContainerEmbeddableUIElement = controlContainerEmbeddableUIElement;
    }

    #region DrawForeground

    /// <summary>
    /// Called when the foreground should be drawn.
    /// </summary>
    /// <param name="drawParams">UIElementDrawParams structure that encapsulates all the provided draw params.</param>
    protected override void DrawForeground(ref UIElementDrawParams drawParams)
    {
      ControlContainerEmbeddableUIElement host = this.controlContainerEmbeddableUIElement;

      // no need to draw the foreground if we are in edit mode - the parent
      // element will handle drawing the editor itself
      //
      if (host.IsInEditMode)
        return;

      // The image is sized to the area inside the borders and is disposed here after drawing.
      Image image = this.ControlContainerEditor.GetRendererImage(drawParams.ElementDrawingRectInsideBorders.Size, host.Owner, host.OwnerContext, this.controlContainerEmbeddableUIElement);
      if (image == null) return;
      drawParams.Graphics.DrawImage(image, drawParams.ElementDrawingRectInsideBorders);
      if (image != null)
        image.Dispose();
    }

    #endregion // DrawForeground

    #region DrawBackColor

    /// <summary>
    /// Overriden. Called when back color should be drawn.
    /// </summary>
    /// <param name="drawParams">UIElementDrawParams structure that encapsulates all the provided draw params.</param>
    protected override void DrawBackColor(ref UIElementDrawParams drawParams)
    {
    }

    #endregion // DrawBackColor

    #region IsElementDrawn

    /// <summary>
    /// Determines if the text element should be drawn.
    /// </summary>
    public override bool IsElementDrawn
    {
      get
      {
        // Not drawn while the rendering control host is bound to this same element.
        if (this.ControlContainerEditor.RenderingControlHost.controlContainerEmbeddableUIElement == this.controlContainerEmbeddableUIElement)
          return false;
        else
          return base.IsElementDrawn;
      }
    }

    #endregion // IsElementDrawn

    #region OnMouseDown

    /// <summary>
    /// Called when a mouse down processed.
    /// </summary>
    /// <param name="e">A MouseEventArgs that contains the event data.</param>
    /// <param name="adjustableArea">Specifies whether the area is adjustable.</param>
    /// <param name="captureMouseForElement">Specifies the element for which the mouse will be captured.</param>
    /// <returns>True if event is handled and no further processing is necessary.</returns>
    protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
    {
      return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
    }

    #endregion // OnMouseDown

    #region OnMouseUp

    /// <summary>
    /// Called when a mouse up event is processed.
    /// </summary>
    /// <param name="e">A MouseEventArgs that contains the event data.</param>
    /// <returns>True if the event is handled and no further processing is necessary.</returns>
    protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
      return base.OnMouseUp(e);
    }

    #endregion // OnMouseUp

    #region SetRendererValue
    private void SetRendererValue(object ownerValue)
    {
      ControlContainerEmbeddableUIElement host = this.controlContainerEmbeddableUIElement;

      host.ControlContainerEditor.RendererValue = ownerValue;
    } 
    #endregion // SetRendererValue

    private ControlContainerEditor ControlContainerEditor 
    {
      get 
      {
        // Returns null without a host element, so callers get null rather than an exception.
        if (this.controlContainerEmbeddableUIElement == null)
        {
          Debug.Fail("No controlContainerEmbeddableUIElement is assigned.");
          return null;
        }
        else
          return this.controlContainerEmbeddableUIElement.ControlContainerEditor;
      }
    }
  }

  #endregion ControlContainerEditorEditAreaUIElement
}
