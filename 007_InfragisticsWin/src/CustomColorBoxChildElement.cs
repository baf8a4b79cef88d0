/*
 * Acts as an abstract toggle button for one color swatch inside a custom color box. It holds an
 * optional CustomColor and works with its parent CustomColorBoxUIElement and owning
 * CustomColorBox. Mouse enter, move, down and leave move the parent's focused element and show or
 * hide the box's tooltip. ButtonState and OnButtonStateChange strip the hover and pressed flags
 * from any swatch that is not focused or selected. ShowColorPicker opens a standard ColorDialog
 * seeded with the box's sixteen custom colors, then writes the dialog's custom colors and the
 * chosen color back.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public abstract class CustomColorBoxChildElement : ButtonUIElement
    {
        /// <summary>
        /// May be null; the Color property then reads as Color.Empty and ignores writes.
        /// </summary>
        private CustomColor customColor;
        /// <summary>
        /// Starts at int.MinValue on both axes so that the first OnMouseMove sees a different point
        /// and focuses this swatch.
        /// </summary>
        private Point lastMouseOverPt = new Point(int.MinValue, int.MinValue);
        private bool isCustomizable;

        protected CustomColorBoxChildElement(UIElement parent, CustomColor customColor, bool isCustomizable)
            : base(parent)
        {
            // The toggle type is set before Initialize binds the color.
            this.ButtonType = UIElementButtonType.Toggle;

            this.Initialize(customColor, isCustomizable);
        }

        /// <summary>
        /// Maps each CustomColorBoxDisplayStyle to a button style; Default and any style not listed
        /// here fall through to Borderless.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                switch (this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle)
                {
                    case CustomColorBoxDisplayStyle.Office2007:
                        return UIElementButtonStyle.Office2007RibbonButton;
                    case CustomColorBoxDisplayStyle.VisualStudio2005:
                        return UIElementButtonStyle.VisualStudio2005Button;
                    case CustomColorBoxDisplayStyle.Office2003:
                        return UIElementButtonStyle.Office2003ToolbarButton;
                    case CustomColorBoxDisplayStyle.OfficeXP:
                        return UIElementButtonStyle.OfficeXPToolbarButton;
                    case CustomColorBoxDisplayStyle.Office2000:
                        return UIElementButtonStyle.PopupSoftBorderless;
                    case CustomColorBoxDisplayStyle.Office2013:
                        return UIElementButtonStyle.Office2013Button;
                    default:
                        return UIElementButtonStyle.Borderless;
                }
            }
        }

        protected internal override bool CanClickButton
        {
            get { return false; }
        }

        internal abstract string ToolTipText { get; }

        /// <summary>
        /// Undoes OnMouseEnter: the tooltip is always hidden, but focus is only cleared for
        /// non-Default display styles, the same condition under which enter sets it.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            this.CustomColorBox.HideToolTip();

            // if we are using a UIElement for the buttons, clear the focused 
            // element
            if (this.CustomColorBox.DisplayStyle != CustomColorBoxDisplayStyle.Default)
                this.CustomColorBoxUIElement.FocusElement(null);

            base.OnMouseLeave();
        }

        /// <summary>
        /// Focus is moved to this swatch before the tooltip is shown for its CustomColor.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            // if we are using a UIElement for the buttons, set it as the focused element
            if (this.CustomColorBox.DisplayStyle != CustomColorBoxDisplayStyle.Default)
                this.CustomColorBoxUIElement.FocusElement(this);

            // show the tooltip
            this.CustomColorBox.ShowToolTip(this.CustomColor, this.ToolTipText);

            base.OnMouseEnter();
        }

        protected internal Color Color
        {
            get { return this.customColor == null ? Color.Empty : this.customColor.Color; }
            set
            {
                if (this.customColor != null)
                    this.customColor.Color = value;
            }
        }

        internal CustomColorBox CustomColorBox
        {
            get { return (CustomColorBox)this.Control; }
        }

        /// <summary>
        /// Uses the same non-Default display style test as the focus handling in the mouse enter,
        /// leave and move handlers.
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get { return this.CustomColorBox.DisplayStyle != CustomColorBoxDisplayStyle.Default; }
        }

        /// <summary>
        /// Supplies a transparent BackColor only when it was requested and not already set. The XOR
        /// clears the flag, which is safe because the test has just confirmed the bit is on, and it
        /// marks BackColor as resolved for the rest of the resolution.
        /// </summary>
        protected override void InitializeDefaultAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            if (!appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                appearanceData.BackColor = Color.Transparent;
                requestedProps ^= AppearancePropFlags.BackColor;
            }
        }

        /// <summary>
        /// Returns false on every call, so no themed drawing happens here for any draw params.
        /// </summary>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            // don't bother trying to 'theme' the buttons
            return false;
        }

        internal CustomColorBoxUIElement CustomColorBoxUIElement
        {
            get { return this.Parent as CustomColorBoxUIElement; }
        }

        internal bool IsCustomizable
        {
            get { return this.isCustomizable; }
        }

        /// <summary>
        /// Returns colorInit unchanged when the before event cancels or the dialog does not return
        /// OK; otherwise it returns the dialog's color. The after event fires through the outer
        /// finally only when the before event did not cancel, even if the dialog fails.
        /// </summary>
        internal Color ShowColorPicker(Color colorInit)
        {
            bool cancel = this.CustomColorBoxUIElement.CustomColorBox.FireBeforeShowMoreColorsDialog();

            if (!cancel)
            {
                // The using block disposes the dialog on every path, including the early return.
                using (ColorDialog cd = new ColorDialog())
                {
                    DialogResult result = System.Windows.Forms.DialogResult.Cancel;

                    try
                    {
                        cd.Color = colorInit;
                        cd.FullOpen = true;

                        CustomColorBox box = this.CustomColorBoxUIElement.CustomColorBox;
                        // Converts box.CustomColors entries 0 to 15 into the int ARGB slots that
                        // ColorDialog expects. This needs at least sixteen entries; a shorter
                        // collection throws here, and the after event still fires.
                        cd.CustomColors = new int[16] {
															 box.CustomColors[0].Color.ToArgb(),
															 box.CustomColors[1].Color.ToArgb(),
															 box.CustomColors[2].Color.ToArgb(),
															 box.CustomColors[3].Color.ToArgb(),
															 box.CustomColors[4].Color.ToArgb(),
															 box.CustomColors[5].Color.ToArgb(),
															 box.CustomColors[6].Color.ToArgb(),
															 box.CustomColors[7].Color.ToArgb(),
															 box.CustomColors[8].Color.ToArgb(),
															 box.CustomColors[9].Color.ToArgb(),
															 box.CustomColors[10].Color.ToArgb(),
															 box.CustomColors[11].Color.ToArgb(),
															 box.CustomColors[12].Color.ToArgb(),
															 box.CustomColors[13].Color.ToArgb(),
															 box.CustomColors[14].Color.ToArgb(),
															 box.CustomColors[15].Color.ToArgb()
														 };

                        try
                        {
                            // Suspends close-on-deactivate for the whole time the modal dialog is
                            // up. The finally always pairs it with ResumeCloseOnDeactivate,
                            // including when the first ShowDialog throws.
                            DropDownManager.SuspendCloseOnDeactivate();

                            Form tlc = null;

                            // Grab the TopLevelControl of the ColorPickerEditor's parent.
                            // 
                            CustomColorBox ccb = this.Control as CustomColorBox;
                            ColorPickerEditor picker = null != ccb ? ccb.ColorPickerEditor : null;
                            // Looks for the owning form only when the editor is editing an
                            // element. Otherwise tlc stays null and the dialog is shown with no
                            // owner.
                            if (null != picker && null != picker.ElementBeingEdited)
                            {
                                Control parent = picker.ElementBeingEdited.Owner.GetControl(picker.ElementBeingEdited.OwnerContext);
                                if (null != parent)
                                    tlc = parent.FindForm();
                            }

                            result = cd.ShowDialog(tlc);

                            // dirty the child elements so the next time around
                            // the appearances are resolved since the figure
                            // have changed
                            if (null != this.CustomColorBoxUIElement)
                                this.CustomColorBoxUIElement.DirtyChildElements(true);
                        }
                        catch
                        {
                            // If we aren't we will just show it with no parent. This could fail if
                            // the app isn't in full trust or unmanaged code permissions are demanded
                            //
                            result = cd.ShowDialog();
                        }
                        finally
                        {
                            DropDownManager.ResumeCloseOnDeactivate();
                        }

                        // A non-OK result leaves both the box's custom colors and this swatch
                        // untouched.
                        if (result != DialogResult.OK)
                            return colorInit;

                        // Copies all sixteen dialog slots back, so edits the user made to the
                        // custom colors in the dialog are kept even when the chosen color is
                        // unrelated.
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[0].Color = Color.FromArgb(cd.CustomColors[0]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[1].Color = Color.FromArgb(cd.CustomColors[1]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[2].Color = Color.FromArgb(cd.CustomColors[2]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[3].Color = Color.FromArgb(cd.CustomColors[3]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[4].Color = Color.FromArgb(cd.CustomColors[4]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[5].Color = Color.FromArgb(cd.CustomColors[5]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[6].Color = Color.FromArgb(cd.CustomColors[6]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[7].Color = Color.FromArgb(cd.CustomColors[7]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[8].Color = Color.FromArgb(cd.CustomColors[8]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[9].Color = Color.FromArgb(cd.CustomColors[9]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[10].Color = Color.FromArgb(cd.CustomColors[10]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[11].Color = Color.FromArgb(cd.CustomColors[11]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[12].Color = Color.FromArgb(cd.CustomColors[12]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[13].Color = Color.FromArgb(cd.CustomColors[13]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[14].Color = Color.FromArgb(cd.CustomColors[14]);
                        this.CustomColorBoxUIElement.CustomColorBox.CustomColors[15].Color = Color.FromArgb(cd.CustomColors[15]);

                        // Only a swatch that already has a non-empty color takes the chosen color;
                        // an empty swatch only passes it back to the caller.
                        if (this.HasColor && this.Color != cd.Color)
                            this.Color = cd.Color;

                        colorInit = cd.Color;
                    }
                    finally
                    {
                        this.CustomColorBoxUIElement.CustomColorBox.FireAfterShowMoreColorsDialog();
                    }
                }
            }

            return colorInit;
        }

        /// <summary>
        /// Also stores the color as PrimaryContext, so calling this again rebinds the element to a
        /// different CustomColor without creating a new one.
        /// </summary>
        internal void Initialize(CustomColor customColor, bool isCustomizable)
        {
            this.customColor = customColor;
            this.isCustomizable = isCustomizable;

            this.PrimaryContext = customColor;
        }

        internal CustomColor CustomColor
        {
            get { return this.customColor; }
        }

        /// <summary>
        /// False for a null CustomColor or for Color.Empty.
        /// </summary>
        private bool HasColor
        {
            get
            {
                if (this.CustomColor == null || this.CustomColor.Color.IsEmpty)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Unlike enter, leave and move, this focuses the swatch for every display style, including
        /// Default.
        /// </summary>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // if we are using a UIElement for the buttons, set it as the focused element
            this.CustomColorBoxUIElement.FocusElement(this);

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Reference-compares this swatch's CustomColor with the parent's FocusedColorBox and
        /// SelectedColorBox. For example, a base state of MouseOver|MouseDown on a swatch that
        /// matches neither is reduced by removing both flags, while other flags such as Checked
        /// remain.
        /// </summary>
        public override UIElementButtonState ButtonState
        {
            get
            {
                UIElementButtonState state = base.ButtonState;
                if (this.CustomColor != this.CustomColorBoxUIElement.FocusedColorBox &&
                    this.CustomColorBoxUIElement.SelectedColorBox != this.CustomColor)
                    state = state & ~(UIElementButtonState.MouseOver | UIElementButtonState.MouseDown);

                return state;
            }
            set { base.ButtonState = value; }
        }

        // Maintain the state of the button when clicking the more colors button.
        //
        protected override void OnButtonStateChange()
        {
            // Clears the backing field before calling the base, so the base sees the reduced
            // state. This check also keeps the flags when this element is the parent's
            // FocusedElement or SelectedElement.
            if (this.IsMouseDown || this.IsMouseOver)
            {
                // the state is fixed if this is our focused, selected or we are
                // displaying the tooltip for this one
                if (this != this.CustomColorBoxUIElement.FocusedElement &&
                    this != this.CustomColorBoxUIElement.SelectedElement &&
                    this.CustomColor != this.CustomColorBoxUIElement.FocusedColorBox &&
                    this.CustomColorBoxUIElement.SelectedColorBox != this.CustomColor)
                {
                    this.buttonStateValue &= ~(UIElementButtonState.MouseOver | UIElementButtonState.MouseDown);
                }
            }

            base.OnButtonStateChange();
        }

        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            Point pt = new Point(e.X, e.Y);

            // make sure no other color is focused
            if (this.CustomColorBox.DisplayStyle != CustomColorBoxDisplayStyle.Default &&
                this.lastMouseOverPt != pt)
            {
                this.CustomColorBoxUIElement.FocusElement(this);
            }

            lastMouseOverPt = pt;

            base.OnMouseMove(e);
        }
    }



}
