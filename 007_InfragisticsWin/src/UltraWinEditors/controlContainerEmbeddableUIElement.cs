/*
 * Lays out, styles and routes clicks for an element that hosts a ControlContainerEditor inside an
 * owner. PositionChildElements places an optional image and works out editArea, adjusted for
 * right-to-left and zoom. Outside edit mode it adds either a
 * ControlContainerEditorEditAreaUIElement that draws a rendered image, or a TextUIElement holding
 * the editor's text. In edit mode it moves the editor's host control to editArea instead.
 * OnMouseDown raises the embeddable mouse-down event and may enter edit mode; it also sets the
 * editor's EnteringEditFromMouseClick flag, which OnMouseUp clears.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinEditors
{
  public class ControlContainerEmbeddableUIElement : EmbeddableUIElementBase
  {
    /// <summary>
    /// Image and background flags that are held back from error merging and owner resolution when
    /// this element is nested, so they stay open for the later merges.
    /// </summary>
    private const AppearancePropFlags nonEditElementFlags = AppearancePropFlags.AllImageBackgroundProps;

    ControlContainerEditorEditAreaUIElement editAreaElement = null;
    TextUIElement textElement = null;

    /// <summary>
    /// Set by PositionChildElements and empty until the first layout; EditArea exposes it.
    /// </summary>
    System.Drawing.Rectangle editArea = System.Drawing.Rectangle.Empty;

    public ControlContainerEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
      : base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
    {

    }

    /// <summary>
    /// Each step receives the flags left by the steps before it, so the order sets precedence:
    /// tooltip, null-text (not in edit mode), error, owner, display style, theme, then the
    /// defaults.
    /// </summary>
    protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
    {
      // get the highest level EmbeddableElement
      EmbeddableUIElementBase parent = this.HighestLevelEmbeddableElement;
      // The tooltip check uses the highest-level element, so nested elements inside a tooltip also
      // get tooltip appearance.
      if (parent.IsToolTip)
        EmbeddableEditorBase.ApplyToolTipAppearance(ref appearance, ref requestedPropFlags, this);

      bool isHotTracking = this.IsHotTracking;

      bool cellIsInEditMode = parent.IsInEditMode;

      if (!cellIsInEditMode)
      {
        // always do this if we are not in edit mode
        //
        EmbeddableEditorOwnerBase owner = this.Owner;
        object ownerContext = this.OwnerContext;
        this.ControlContainerEditor.ResolveNullTextAppearance(ref appearance, ref requestedPropFlags, owner, ownerContext, isHotTracking);
      }

      // if we are the high level element we don't do anything special
      AppearancePropFlags parentFlags = (object)parent != (object)this ? requestedPropFlags & nonEditElementFlags : 0;

      // If this is the highest-level element, parentFlags is 0 and nothing is withheld. Otherwise
      // any requested flag in nonEditElementFlags is removed here and ORed back after owner
      // resolution.
      requestedPropFlags &= ~parentFlags;
      ValidatorManager.MergeErrorAppearance(this, ref appearance, ref requestedPropFlags);

      // The editor owns the resolution of its appearances.
      bool resolved = this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedPropFlags, EmbeddableEditorArea.Text, isHotTracking);

      // The high level element's flags were held back while resolving; restore them.
      requestedPropFlags |= parentFlags;

      // Runs after the withheld flags are restored, so display style and theme can fill them.
      EmbeddableEditorBase.MergeDisplayStyleAppearance(this.Owner.GetDisplayStyle(this.OwnerContext), ref appearance, ref requestedPropFlags, this);
      EmbeddableEditorBase.MergeThemedEditAreaAppearance(this, ref appearance, ref requestedPropFlags);

      // Same as above - the editor controls the appearances.
      if (!resolved)
        EditorWithText.ApplyDefaultAppearance(ref appearance, ref requestedPropFlags);

      // A border color still requested after every merge falls back to WindowFrame; XOR clears the
      // bit, which the test has just shown to be set.
      if ((requestedPropFlags & AppearancePropFlags.BorderColor) != 0)
      {
        appearance.BorderColor = System.Drawing.SystemColors.WindowFrame;

        // when border color is default we use the default edit border color
        requestedPropFlags ^= AppearancePropFlags.BorderColor;
      }
    }

    public override bool IsDataFullyVisible
    {
      // Without a text element, as in rendering-control mode or in edit mode, the data counts as
      // fully visible.
      get { return this.TextElement == null || this.TextElement.IsTextFullyVisible; }
    }
    protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
    {
      // With no editing control, the click goes to base handling and no embeddable mouse-down
      // event is raised.
      if (this.ControlContainerEditor.EditingControl == null)
        return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

      Infragistics.Win.EmbeddableMouseDownEventArgs args = new EmbeddableMouseDownEventArgs(
           this,
           false,
           e,
           false,
           false);

      // A disabled owner or design mode also sends the click to base handling before any edit-mode
      // logic runs.
      bool ignoreInput = this.Owner != null && !this.Owner.IsEnabled(this.OwnerContext);
      bool designMode = this.Owner != null && this.Owner.DesignMode;

      if (ignoreInput || designMode)
        return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

      // Records whether this click may move focus into the editing control; OnMouseUp always
      // clears it.
      if (this.ControlContainerEditor.EditingControl != null && this.ControlContainerEditor.CanFocus)
        this.ControlContainerEditor.EnteringEditFromMouseClick = true;
      else
        this.ControlContainerEditor.EnteringEditFromMouseClick = false;

      // Raised before any attempt to enter edit mode; handlers can set EatMessage.
      this.RaiseMouseDownEvent(args);

      bool eatMessage = args.EatMessage;

      // Only the left button can start edit mode; other buttons return the handler's EatMessage
      // unchanged.
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        ControlContainerEditor embeddableEditor = this.ControlContainerEditor;

        // only do things if we are not currently in edit mode
        if (false == this.IsInEditMode && this.Owner.EnterEditModeOnClick(this.OwnerContext))
        {
          // start the editor
          embeddableEditor.EnterEditMode(this);
          // If edit mode started but the editing control is not focused, the owner's control is
          // focused; when that fails, edit mode is exited again.
          if (this.IsInEditMode && !embeddableEditor.EditingControl.Focused)
          {
            System.Windows.Forms.Control control = this.Owner.GetControl(this.OwnerContext);

            if (control != null)
            {
              if (!control.Focus())
              {
                // don't allow in edit mode if control has no focus
                //
                embeddableEditor.ExitEditMode(true, true);
              }
            }
          }
        }

        bool editModeStarted = args.EmbeddableElement.IsInEditMode;
        return args.EatMessage;
      }

      return eatMessage;
    }

    protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
      this.ControlContainerEditor.EnteringEditFromMouseClick = false;
      return base.OnMouseUp(e);
    }

    protected override void PositionChildElements()
    {
      // Old children are kept so an existing edit-area or text element can be reused through
      // ExtractExistingElement below.
      UIElementsCollection oldChildren = this.childElementsCollection;
      this.childElementsCollection = null;

      Rectangle borderClientRect = this.RectInsideBorders;

      EmbeddableEditorOwnerBase owner = this.Owner;
      object ownerContext = this.OwnerContext;
      ControlContainerEditor editor = this.ControlContainerEditor;

      bool isInEditMode = this.IsInEditMode;

      // if we are in edit mode then use the editing controls' hosters area
      // instead of this one
      //
      ControlContainerEditorHost controlContainerEditorHost = editor != null
        ? editor.ControlContainerEditorHost
        : null;

      // see if we need to display an image - this is done whether or not
      // we are in edit mode
      //
      {
        AppearanceData imageAppearance = new AppearanceData();
        AppearancePropFlags requestedIconFlags = AppearancePropFlags.Image |
                                                 AppearancePropFlags.ImageHAlign |
                                                 AppearancePropFlags.ImageVAlign;

        // Only the image and its alignments are requested from the owner here; text appearance is
        // resolved separately in InitAppearance.
        owner.ResolveAppearance(ownerContext, ref imageAppearance, ref requestedIconFlags);

        ImageUIElement iconElement = null;

        if (imageAppearance.Image != null)
        {
          System.Windows.Forms.ImageList il = owner.GetImageList(ownerContext);
          System.Drawing.Image image = imageAppearance.GetImage(il);

          System.Drawing.Size size = Size.Empty;
          // An owner-supplied image size takes precedence; otherwise the image's own size is used.
          if (false == owner.GetSizeOfImages(ownerContext, out size))
            size = image.Size;

          // The icon starts at the top-left of the client area, sized to the image.
          System.Drawing.Rectangle iconRect = borderClientRect;
          iconRect.Width = size.Width;
          iconRect.Height = size.Height;

          bool center = imageAppearance.ImageHAlign == HAlign.Center;
          bool centerV = imageAppearance.ImageVAlign == VAlign.Middle;

          // align it horizontally
          switch (imageAppearance.ImageHAlign)
          {
            case HAlign.Default:
            case HAlign.Left:
            {
              // Example: client X=0, Width=100, image width 16: the icon covers 0..16 and the
              // value area becomes X=16, Width=84.
              borderClientRect.X += size.Width;
              borderClientRect.Width -= size.Width;
              break;
            }
            case HAlign.Right:
            {
              // shrink the Rect we use for the Value and
              // calculate the position of the image and then
              // shrink the regular Rect
              borderClientRect.Width -= size.Width;
              // Example: Width=100, image width 16: the value area narrows to 84 and the icon
              // moves to X=84.
              iconRect.X = borderClientRect.Right;
              break;
            }
            case HAlign.Center:
            {
              // Example: Width=100, image width 16: X = 0 + 50 - 8 = 42. The value area keeps its
              // full width.
              iconRect.X += borderClientRect.Width / 2;
              iconRect.X -= iconRect.Width / 2;
              break;
            }

            default:
            {
              break;
            }
          }

          // align it vertically
          switch (imageAppearance.ImageVAlign)
          {
            case VAlign.Default:
            case VAlign.Top:
            {
              // When the image is centered horizontally, the Value goes
              // below the image.
              if (center)
              {
                // The value moves below the image only when it is centered horizontally; left or
                // right images already took horizontal space.
                borderClientRect.Y += size.Height;
                borderClientRect.Height -= size.Height;
              }

              break;
            }
            case VAlign.Bottom:
            {
              // Flush with the bottom; the value area shrinks only in the horizontally centered
              // case.
              iconRect.Y = borderClientRect.Bottom - size.Height;

              // When the image is centered horizontally, the Value goes
              // above the image.
              if (center)
              {
                borderClientRect.Height -= size.Height;
              }

              break;
            }
            case VAlign.Middle:
            {
              // Example: Height=40, image height 16: Y = 0 + 20 - 8 = 12. The value area is
              // unchanged.
              iconRect.Y += borderClientRect.Height / 2;
              iconRect.Y -= iconRect.Height / 2;

              break;
            }
            default:
              break;
          }

          iconElement = new ImageUIElement(this, image);
          iconElement.Rect = iconRect;
        }

        // editArea is the space left after the image, adjusted for right-to-left and then zoom;
        // the child elements below use the unadjusted borderClientRect.
        this.editArea = this.AdjustRectForRightToLeft(borderClientRect);

        // Call AdjustRectForZooming.
        //
        this.editArea = this.AdjustRectForZooming(this.editArea);

        if (false == isInEditMode)
        {
          // Both references are cleared so only the child kind created below is current.
          this.EditAreaElement = null;
          this.TextElement = null;

          if (editor.ShouldRenderRenderingControl)
          {
            // Reuses a previous edit-area element and rebinds it with Initialize, or creates one.
            ControlContainerEditorEditAreaUIElement ceaue = Infragistics.Win.UIElement.ExtractExistingElement(oldChildren, typeof(ControlContainerEditorEditAreaUIElement), true) as ControlContainerEditorEditAreaUIElement;

            if (null == ceaue)
              ceaue = new ControlContainerEditorEditAreaUIElement(this);
            else
              ceaue.Initialize(this);

            ceaue.Rect = borderClientRect;
            this.ChildElements.Add(ceaue);

            this.EditAreaElement = ceaue;
          }
          else
          {
            // The text comes from the highest-level embeddable element, not from this one.
            String text = this.ControlContainerEditor.GetElementText(this.HighestLevelEmbeddableElement, true);

            TextUIElement themedLabel = Infragistics.Win.UIElement.ExtractExistingElement(oldChildren, typeof(TextUIElement), true) as TextUIElement;

            if (themedLabel != null)
              themedLabel.Text = text;
            else
              themedLabel = new TextUIElement(this, text);

            themedLabel.TrackCharactersRendered = true;

            System.Drawing.Size padding;

            if (owner.GetPadding(ownerContext, out padding))
              themedLabel.Padding = padding;

            // Always pad by two pixels for left and right alignment helps
            // distinguish data from the edit boundary
            int EditBorderBuffer = 2;
            // Example: client Left=10, Width=100 gives label Left=12, Width=98, so the right edge
            // stays at 110.
            themedLabel.Rect = new Rectangle(
              borderClientRect.Left + EditBorderBuffer,
              borderClientRect.Top,
              borderClientRect.Width - EditBorderBuffer,
              borderClientRect.Height);

            bool supportsMultiLine =
              this.IsToolTip ||
              this.Owner.IsMultiLine(ownerContext);

            themedLabel.MultiLine = supportsMultiLine;
            // Tooltips always wrap; otherwise wrapping needs both the owner's WrapText and
            // multi-line support, because && binds before ||.
            themedLabel.WrapText = this.IsToolTip ||
              this.Owner.WrapText(ownerContext) & supportsMultiLine;

            this.ChildElements.Add(themedLabel);
            this.TextElement = themedLabel;
          }
        }

        EmbeddableEditorBase embeddableEditor = this.Editor;
        // Treated as false without an editor. The host is moved only in edit mode, not while
        // exiting, and only when its bounds differ from editArea.
        bool isExitingEditMode = embeddableEditor != null
          ? embeddableEditor.IsExitingEditMode
          : false;

        // set the position of the editor host if we are in edit mode with an editor
        if (controlContainerEditorHost != null && isInEditMode && !isExitingEditMode && this.editArea != controlContainerEditorHost.Bounds)
          controlContainerEditorHost.SetBounds(this.editArea.X, this.editArea.Y, this.editArea.Width, this.editArea.Height);

        // must add the icon after we have added all the children otherwise
        // it will end up below the text element
        //
        if (iconElement != null)
          this.ChildElements.Add(iconElement);
      }
    }

    /// <summary>
    /// Null when the element's editor is not a ControlContainerEditor.
    /// </summary>
    internal ControlContainerEditor ControlContainerEditor { get { return this.Editor as ControlContainerEditor; } }

    internal System.Drawing.Rectangle EditArea
    {
      get { return this.editArea; }
    }

    ControlContainerEditorEditAreaUIElement EditAreaElement
    {
      get { return this.editAreaElement; }
      set { this.editAreaElement = value; }
    }

    TextUIElement TextElement
    {
      get { return this.textElement; }
      set { this.textElement = value; }
    }
  }
}
