using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
    /// <summary>
    /// Borderless toggle button drawn inside a check editor; its appearance follows the ancestor
    /// check element's state.
    /// </summary>
    public class CustomToggleButton : ImageAndTextButtonUIElement
    {
        public CustomToggleButton(UIElement parent, UIElementButtonType buttonType)
            : base(parent, buttonType)
        {
        }

        public override UIElementButtonStyle ButtonStyle
        {
            get { return UIElementButtonStyle.Borderless; }
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            EmbeddableCheckUIElement check = this.GetAncestor(typeof(EmbeddableCheckUIElement)) as EmbeddableCheckUIElement;

            if (null != check)
            {
                // In edit mode the editor's live state is used, otherwise the owner's stored
                // value.
                CheckState state = check.IsInEditMode ? check.ToggleEditorBase.CheckState : check.GetOwnerCheckState();

                if (check.Owner != null)
                {
                    ResolutionOrderInfo order = StyleUtilities.GetResolutionOrder(check);
                    RoleState roleState = StyleUtilities.GetRoleStateFromCheckState(state);

                    UIRole role = this.UIRole;

                    bool isPressed = this.IsMouseDownAndOver;

                    // Pressed and hot-tracked role appearances are resolved first and only if some
                    // style is in use; resolution is first-wins, so these override the state look.
                    if (isPressed && (order.UseStyleBefore || order.UseStyleAfter) && null != role)
                        role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Pressed);

                    bool isHotTracking = check.IsHotTracking;

                    if (isHotTracking && (order.UseStyleBefore || order.UseStyleAfter) && null != role)
                        role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

                    // Style-before, owner and style-after steps run in this order so the
                    // resolution order info decides whether style or control settings win.
                    if (order.UseStyleBefore && null != role)
                        role.ResolveAppearance(ref appearance, ref requestedProps, roleState);

                    if (order.UseControlInfo)
                        check.Owner.ResolveAppearance(check.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Custom, isHotTracking, state.ToString());

                    if (order.UseStyleAfter && null != role)
                        role.ResolveAppearance(ref appearance, ref requestedProps, roleState);
                }
            }
        }

        private EmbeddableToggleUIElementBase CheckUIElement
        {
            get { return this.Parent as EmbeddableToggleUIElementBase; }
        }

        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // only rc the left mouse button for mousedown events
            if (e.Button == MouseButtons.Left)
            {
                // The button may be disabled so inform the
                // check element to look for a mousedown event.
                // If the RaiseMouseDownEvent returns true
                // that means the event was consumed so don't
                // let the base class do an capture on this element.
                if (this.CheckUIElement.RaiseMouseDownEvent(this, e, false))
                {
                    if (this.CheckUIElement.ToggleEditorBase.IsInEditMode)
                        base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

                    return true;
                }

                // Don't capture the mouse if we are not in edit mode
                if (this.CheckUIElement.IsInEditMode)
                    base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
            }

            // Right and middle buttons always fall through here without any handling.
            return false;
        }

        protected override void OnCheckStateChange()
        {
            // Clicking advances the editor to its next state instead of using the base toggle
            // logic.
            this.CheckUIElement.ToggleEditorBase.SetNextState();
        }

        protected override void PositionChildElements()
        {
            base.PositionChildElements();

            // Set after base positioning so every layout pass ends with wrapping on.
            this.WrapText = true;

            if (null != this.CheckUIElement)
            {
                // We need to inform the owner of the ShowHotkeyPrefix which may resolve from Control and
                // could require a handled resolution of the propeties to be able to determine the value.
                //
                bool hotkeyPrefix = this.CheckUIElement.Owner.ShowHotkeyPrefix(this.CheckUIElement.OwnerContext);
                // Recomputed each layout because the owner may resolve the setting from the
                // control.
                this.HotkeyPrefix = hotkeyPrefix ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None;
            }
        }

        #region UIRole

        private Infragistics.Win.AppStyling.UIRoleCache roleCache;

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Role is made lazily on first use and cached in the struct for later calls.
                if (this.roleCache.IsEmpty)
                    this.roleCache = new Infragistics.Win.AppStyling.UIRoleCache(this, "CheckEditorCustomToggleButton");

                return this.roleCache.Role;
            }
        }
        #endregion //UIRole
    }
        
}
