using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Represents an action button in the <see cref="UltraNavigationBar"/> control.
    /// </summary>
    /// <remarks>
    /// <p class="body">This element represents an action button displayed by the UltraNavigationBar control.</p>
    /// <p class="body">For information about other navigation bar elements, 
    /// see the Element Hierarchy section in the UltraNavigationBar control overview.</p>
    /// </remarks>
    /// <seealso cref="UIElement"/>
    /// <seealso cref="UltraNavigationBarActionButton"/>
    public class ActionButtonUIElement : NavigationBarButtonUIElementBase, IAccessibleEntity
    {
        /// <summary>
        /// Used to create a new instance of the ActionButtonUIElement class.
        /// </summary>
        /// <param name="parentElement"></param>
        /// <param name="actionButton"></param>
        /// <remarks>
        /// <p class="body">Used internally by the <see cref="UltraNavigationBar"/>.</p>
        /// </remarks>
        public ActionButtonUIElement(UIElement parentElement, UltraNavigationBarActionButton actionButton)
            : base(parentElement)
        {
            // Initialize the element
            //
            this.Initialize(actionButton);
        }

        /// <summary>
        /// Initializes an instance of an ActionButtonUIElement object with the given action button.
        /// </summary>
        /// <param name="actionButton">The associated <see cref="UltraNavigationBarActionButton"/>.</param>
        /// <remarks>
        /// <p class="body">This method is automatically invoked during the instantiation of an <b>ActionButtonUIElement</b> 
        /// by the <see cref="UltraNavigationBar"/> control.</p>
        /// </remarks>
        public void Initialize(UltraNavigationBarActionButton actionButton)
        {
            // Store the given action button as the primary context
            //
            this.PrimaryContext = actionButton;
        }

        /// <summary>
        /// Button state(s) of the element.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property returns the current state of the element using the <see cref="NavigationBarButtonUIState"/> 
        /// type collection.</p>
        /// </remarks>
        public NavigationBarButtonUIState State
        {
            // Pressed requires both the mouse-down and mouse-over bits, so holding the button and
            // dragging off it stays hot-tracked but not pressed.
            get
            {
                UIElementButtonState btnState = this.ButtonState;
                NavigationBarButtonUIState tabUIState = NavigationBarButtonUIState.Normal;

                if ((btnState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
                    tabUIState |= NavigationBarButtonUIState.Pressed;

                // Both flags can be set together, so a pressed button also reports HotTracked.
                if ((btnState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
                    tabUIState |= NavigationBarButtonUIState.HotTracked;

                return tabUIState;
            }
        }

        /// <summary>
        /// Returns the associated <see cref="UltraNavigationBarActionButton"/>.
        /// </summary>
        public UltraNavigationBarActionButton ActionButton
        {
            // Null if the primary context was set to something other than an action button.
            get { return this.PrimaryContext as UltraNavigationBarActionButton; }
        }

        /// <summary>
        /// This property must be overridden in derived classes to return the style role of the element.
        /// </summary>
        /// <remarks>
        /// <p class="body">Style roles are used internally for resolving appearances. UIElement derived classes must override this property to provide the proper style role. If a value is 
        /// returned that has no corresponding items in StyleInfo.Roles that no styling will happen for the specific UIElement derived class. For UIElement derived classes that style child UIElements, 
        /// such as ButtonUIElementBase, it may be desired to base the RoleId of the StyleInfo based on the child UIElement. Or alternatively the StyleInfo may be chosen based on the parent 
        /// UIElement when parent and child elements do not need to be styled independently.</p>
        /// </remarks>
        internal override UltraNavigationBarApplicationStylingRole RoleId
        {
            get { return UltraNavigationBarApplicationStylingRole.NavigationBarActionButton; }
        }

        /// <summary>
        /// Called to possibly clear child elements.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This method is called when the button state changes to reposition 
        /// the child elements based on the new state.</p>
        /// </remarks>
        protected override void OnButtonStateChange()
        {
            // The image position depends on the pressed state, so the children are rebuilt
            // whenever the state changes.
            this.DirtyChildElements(true);
        }

        /// <summary>
        /// Positions the child elements of the specified parent element.
        /// </summary>
        /// <param name="oldElements">A collection of old elements that may be reused</param>
        /// <param name="rectInsideBorders">The rectangle inside the borders</param>
        /// <remarks>
        /// <p class="body">This method is designed to be overridden in derived classes that want to create elements on an element to be nested. 
        /// The derived method should create whatever child elements are needed at the time it is called using any desired logic 
        /// and add them to the <b>ChildElements</b> collection of the specified parent element. Derived methods should only create
        /// the child elements appropriate for the current layout/visibility settings. For example, if the global image elements are not
        /// being shown then it shouldn’t create global image child elements.
        /// </p>
        /// <p class="body">When overriding this method, one should first verify that the specified parent element is of a type appropriate for positioning the type of child elements taht will be created by the derived method. If not, the <b>PositionChildElements</b> method on the base class should be called.
        /// </p>
        /// <p class="body">When reusing old elements, code should be written to check that the old element is of the correct type before using it and that it
        /// was initialized with the correct context before continuing with its use.</p>
        /// </remarks>
        internal override void PositionChildElements(UIElementsCollection oldElements, Rectangle rectInsideBorders)
        {
            // Without a navigation bar nothing can be resolved, so no child elements are created.
            UltraNavigationBar bar = this.NavigationBar;
            if (bar == null)
                return;

            Infragistics.Win.Misc.UltraWinNavigationBar.NavigationBarAppearanceManager appManager = bar.AppearanceManager;

            // First, resolve the necessary icon image
            //
            AppearanceData appearance = new AppearanceData();
            // Only the image is requested here; the other appearance properties are resolved when
            // drawing.
            AppearancePropFlags flags = AppearancePropFlags.Image;
            this.InitAppearance(ref appearance, ref flags);
            Image image = appearance.GetImage(null);

            // Get the image size for the action button
            //
            Size imageSize = bar.ImageSizeResolved;

            // Create the child elements if an image was resolved
            //
            if (null != image)
            {
                // Create the image element
                //
                NavigationBarImageUIElement elemImage = UIElement.ExtractExistingElement(oldElements, typeof(NavigationBarImageUIElement), true) as NavigationBarImageUIElement;

                // Reuses an old image element when one exists to avoid allocating on every layout
                // pass.
                if (elemImage == null)
                    elemImage = new NavigationBarImageUIElement(this, image, imageSize);
                else
                    elemImage.Initialize(image, imageSize);

                // The image is sized to the bar's image size and centred in the element's own
                // rectangle, not only the inner area.
                Rectangle imageRect = rectInsideBorders;
                imageRect.Size = imageSize;
                NavigationBarUtilities.Draw.AdjustRect(ref imageRect, this.Rect, HAlign.Center, VAlign.Middle);

                // Translate image if button is pressed
                bool isPressed = (State & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;
                // Shifts the image one pixel right and down while pressed so the button looks
                // pushed in; e.g. an image at (10,4) draws at (11,5).
                if (isPressed)
                {
                    imageRect.X += 1;
                    imageRect.Y += 1;
                }

                elemImage.Rect = imageRect;

                // Add the child element
                //
                this.ChildElements.Add(elemImage);
            }
        }

        /// <summary>
        /// Initializes an appearance structure by resolving visual attributes for an NavigationBar UI element. 
        /// ... based on a specific flag.
        /// </summary>
        /// <param name="appearance">The AppearanceData object to initialize. (Passed by reference.)</param>
        /// <param name="requestedProps">The AppearancePropFlags object to accept property requests. (Passed by reference.)</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraNavigationBar bar = this.NavigationBar;
            // This state value is computed but not passed on; resolution uses the button's own
            // State.
            ControlUIState state = bar != null ? (ControlUIState)bar.State : 0;
            NavigationBarAppearanceManager manager = bar != null ? bar.AppearanceManager : null;
            if (manager != null)
                manager.ResolveActionButtonAppearance(this.ActionButton, ref appearance, ref requestedProps, this.State, true);
        }

        /// <summary>
        /// Handles the click event for this element.
        /// </summary>
        protected internal override void OnClick()
        {
            // Invoke the base class method
            //
            base.OnClick();

            // Only the left button raises the action button click; other buttons just run the base
            // handling.
            if (this.LastMouseButtonDown == MouseButtons.Left)
            {
                UltraNavigationBar bar = this.NavigationBar;

                // Notify the control that the action button was clicked
                //
                if (bar != null)
                    bar.OnActionButtonClick(this.ActionButton);
            }
        }

        internal override void DisplayToolTip()
        {
            // Assumes the element still has an action button; a null context would throw here.
            ActionButton.DisplayToolTip(NavigationBarUtilities.CursorLocationWithToolTipOffset);
        }

        /// <summary>
        /// The border style of the UIElement
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
        }

        /// <summary>
        /// The insets come from the previous-locations drop-down button metrics and vary with the
        /// pressed state, so the content area shifts when pressed.
        /// </summary>
        public override System.Drawing.Rectangle RectInsideBorders
        {
            get
            {
                UltraNavigationBar bar = this.NavigationBar;
                if (bar == null)
                    return base.RectInsideBorders;

                NavigationBarButtonUIState state = this.State;
                
                bool isPressed = (state & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;

                Margins margins = bar.Metrics.GetPreviousLocationsDropDownButtonBorders(isPressed);

                Rectangle rect = this.Rect;
                rect.X += margins.Left;
                // Width shrinks by the total left plus right margin; e.g. a 24-pixel width with
                // margins of 2 and 1 leaves 21.
                rect.Width -= margins.Width;
                rect.Y += margins.Top;
                rect.Height -= margins.Height;

                return rect;
            }
        }

        /// <summary>
        /// Draws the element's borders
        /// </summary>
        /// <param name="drawParams">A <see cref="UIElementDrawParams"/> structure</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            UltraNavigationBar bar = this.NavigationBar;
            if (bar == null)
            {
                base.DrawBorders(ref drawParams);
                return;
            }

            AppearanceData appData = drawParams.AppearanceData;
            Graphics g = drawParams.Graphics;

            // These colours come from the appearance already resolved for this draw pass.
            Color borderColor = appData.BorderColor;
            Color borderColor2 = appData.BorderColor2;
            
            // If the border colors are transparent, then don't draw fancy borders.
            //
            if (borderColor == Color.Transparent && borderColor2 == Color.Transparent)
                return;

            NavigationBarButtonUIState state = this.State;

            bool isPressed = (state & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;
            bool isHotTracked = (state & NavigationBarButtonUIState.HotTracked) == NavigationBarButtonUIState.HotTracked;

            // The middle border line is only drawn while pressed; otherwise it is left empty.
            Color middleColor = isPressed ? VistaColorScheme._LocationButton.GetPressedBorderColorMiddle(borderColor2) : Color.Empty;
            // The inner colours are derived from the second border colour, not the first.
            Color innerColor = isPressed ? VistaColorScheme._LocationButton.GetPressedBorderColorInner(borderColor2) : VistaColorScheme._LocationButton.GetHotTrackBorderColorInner(borderColor2);

            UltraNavigationBarActionButton actionButton = this.ActionButton;
            bool hasInnerRightBorder = actionButton != null ? actionButton.HasInnerRightBorder : false;

            NavigationBarUtilities.Draw.DrawButtonBordersHelper(
                g,
                this.Rect, borderColor, middleColor, innerColor,
                isPressed,
                isHotTracked,
                false,
                hasInnerRightBorder,
                true);
        }

        #region IAccessibleEntity Members

        bool IAccessibleEntity.Collapsed
        {
            get { return false; }
        }

        bool IAccessibleEntity.Expanded
        {
            get { return false; }
        }

        bool IAccessibleEntity.Focused
        {
            get
            {
                UltraNavigationBar nb = this.NavigationBar;

                if (nb == null)
                    return false;

                // Focus is judged by whether the control's accessibility object reports this
                // element's accessible instance as focused.
                return nb.NavigationBarAccessibilityObject.GetFocused() == this.AccessibilityInstance;
            }
        }

        bool IAccessibleEntity.HotTracked
        {
            get
            {
                return (this.State & NavigationBarButtonUIState.HotTracked) == NavigationBarButtonUIState.HotTracked;
            }
        }

        bool IAccessibleEntity.Pressed
        {
            get
            {
                return (this.State & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;
            }
        }

        bool IAccessibleEntity.Visible
        {
            // Assumes a non-null action button, unlike BorderStyle drawing which checks for null.
            get { return this.ActionButton.Visible; }
        }

        System.Windows.Forms.AccessibleRole IAccessibleEntity.AccessibleRole
        {
            get
            {
                return AccessibleRole.PushButton;
            }
        }


        string IAccessibleEntity.DisplayName
        {
            get { return Infragistics.Shared.SR.GetString("ActionButtonUIElementAccessibleObject_DisplayName"); }
        }

        string IAccessibleEntity.Name
        {
            get
            {
                IAccessibleEntity accessibleEntity = (IAccessibleEntity)this;
                string displayName = accessibleEntity.DisplayName;

                // The tooltip text doubles as the accessible button name; it must not be null,
                // since its length is read directly.
                string buttonName = this.ActionButton.ToolTipText;

                // E.g. a display name of Button and tooltip Refresh gives Button 'Refresh'.
                if (buttonName.Length > 0)
                    return string.Format("{0} '{1}'", displayName, buttonName);

                return displayName;
            }
        }

        string IAccessibleEntity.Description
        {
            get { return Infragistics.Shared.SR.GetString("ActionButtonUIElementAccessibleObject_Description"); }
        }


        string IAccessibleEntity.DefaultAction
        {
            get { return Infragistics.Shared.SR.GetString("NavigationBarButtonElementAccessibleObject_DefaultAction"); }
        }

        void IAccessibleEntity.DoDefaultAction()
        {
            // Runs the base click handling and always notifies the control of the action button
            // click, regardless of the last mouse button recorded.
            base.OnClick();

            UltraNavigationBar bar = this.NavigationBar;

            if (bar != null)
                bar.OnActionButtonClick(this.ActionButton);
        }

        #endregion //IAccessibleEntity Members
    }
}
