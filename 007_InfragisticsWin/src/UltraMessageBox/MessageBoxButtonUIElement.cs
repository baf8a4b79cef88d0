using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Text;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraMessageBox
{
    /// <summary>
    /// UIElement for message box button.
    /// </summary>
    public class MessageBoxButtonUIElement : ButtonUIElement
    {
        #region Member Variables

        private AccessibleObject accessibleObject = null;

        private MessageBoxButton button;

        private UIRoleCache roleCache;

        #endregion //Member Variables

        #region Constructor

        internal MessageBoxButtonUIElement(UIElement parent, MessageBoxButton button)
            : base(parent)
        {
            // The button must be stored before AccessibilityInstance is read, because
            // CreateAccessibilityInstance reads the button's text.
            this.button = button;

            // Back - Text is used for the accessibility instance so we have to set it directly.
            this.Text = this.button.Text;

            // The accessible object is handed back to the MessageBoxButton so it can be reached
            // from outside the element tree.
            this.button.AccessibleObjectInstance = this.AccessibilityInstance;

        }
        #endregion Constructor

        #region Draw Focus

        /// <summary>
        /// Draws the focus rectangle.
        /// </summary>
        /// <param name="drawParams">Drawing parameters.</param>
        protected override void DrawFocus(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            Rectangle rect = this.RectInsideButtonBorders;
            // The focus rectangle sits one pixel inside the button borders.
            rect.Inflate(-1, -1);
            drawParams.DrawFocusRectangle(rect);
        }

        /// <summary>
        /// Determines if the focus rect should be drawn.
        /// </summary>
        protected override bool DrawsFocusRect
        {
            get
            {
                // Only the default button draws a focus rectangle, whatever the keyboard focus is.
                return this.IsDefaultButton;
            }
        }
		#endregion //Draw Focus	
    
		#region InitAppearance

		/// <summary>
		/// Resolves the appearance during initialization.
		/// </summary>
		/// <param name="appearance">Appearance object.</param>
		/// <param name="requestedProps">Flags for requested properties.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// The message box appearance is resolved first, for the current button state, and the
			// base class then fills in the properties that are still unset.
			this.MessageBoxInfo.ResolveButtonAppearance(ref appearance, ref requestedProps, true, this.ButtonState);
			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance

        #region IsButtonStyleMouseActive

        /// <summary>
        /// Indicates if this element is in mouse mouse-sensitive.
        /// </summary>
        protected override bool IsButtonStyleMouseActive
        {
            get
            {
                return true;
            }
        }
        #endregion // IsButtonStyleMouseActive

        #region Navigate

        /// <summary>
        /// Implementatino of System.Windows.Forms.AccessibleObject.Navigate. Performs the
        /// navigation on one of the child elements
        /// </summary>
        /// <param name="navdir">Navigation direction.</param>
        /// <param name="includedTypes">List of included types. null to not do any type filtering</param>
        /// <returns>AccessibleObject for the navigated to element</returns>
        public override AccessibleObject Navigate(AccessibleNavigation navdir, Type[] includedTypes)
        {
            // Sibling directions stay among the buttons. Every other direction, such as FirstChild
            // or Up, is handed to the button area.
            switch (navdir)
            {
                case AccessibleNavigation.Left:
                case AccessibleNavigation.Right:
                case AccessibleNavigation.Next:
                case AccessibleNavigation.Previous:
                    return base.Navigate(navdir, includedTypes);

                default:
                    return this.Parent.Navigate(navdir, includedTypes);
            }
        }
        #endregion //Navigate

        #region OnClick

        /// <summary>
        /// Called when the ui element is clicked.
        /// </summary>
        protected internal override void OnClick()
        {
            // A click triggers the message box action only when the left mouse button was the one
            // pressed.
            if (this.leftButtonDown == true)
            {
                // Need to set the dialog result for button event
                MessageBoxControl messageBoxControl = this.Control as MessageBoxControl;
                // This assumes the element is hosted in a MessageBoxControl; a null cast here
                // throws.
                messageBoxControl.PerformButtonClick(this.MessageBoxButtonType);
            }

            base.OnClick();
        }
        #endregion //OnClick

		#region PositionChildElements

		/// <summary>
		/// Positions child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements();

			MessageBoxControl messageBoxControl = this.Control as MessageBoxControl;
            // Mnemonic underlines follow the control's keyboard-cue setting. Outside a
            // MessageBoxControl the prefix is not processed at all.
            this.textElement.HotkeyPrefix = messageBoxControl == null ?
                HotkeyPrefix.None : (messageBoxControl.ShowKeyboardCuesInternal 
                ? HotkeyPrefix.Show : HotkeyPrefix.Hide);
		}
		#endregion //PositionChildElements

        #region IsAccessibleElement

        /// <summary>
        /// Indicates if the element should participate in accessibility functionality.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get
            {
                return true;
            }
        }
        #endregion //IsAccessibleElement

        #region MessageBoxInfo

        /// <summary>
        /// Returns base > base context pointing to messagebox object.
        /// </summary>
        protected UltraMessageBoxInfo MessageBoxInfo
        {
            get
            {
                MessageBoxControl messageBoxControl = this.Control as MessageBoxControl;
                if (messageBoxControl != null)
                    return messageBoxControl.MessageBoxInfo;
                else
                    return null;
            }
        }
        #endregion //MessageBoxInfo

        #region UIRole

        /// <summary>
        /// Gets the role of this <see cref="UIElement"/>.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                if (this.roleCache.IsEmpty)
                    this.roleCache = new UIRoleCache(this, "MessageBoxButton");

                return this.roleCache.Role;
            }
        }
        #endregion //UIRole	
        
        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates the accessibility instance.
        /// </summary>
        /// <returns></returns>
        protected virtual AccessibleObject CreateAccessibilityInstance()
        {
            return new ButtonElementAccessibleObject(this, this.button.Text).AccessibleObject;
        }
        #endregion //CreateAccessibilityInstance

        #region AccessibilityInstance

        /// <summary>
        /// Gets the AccessibleObject for this element.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                if (this.accessibleObject == null)
                    this.accessibleObject = this.CreateAccessibilityInstance();

                return accessibleObject;
            }
        }
        #endregion //AccessibilityInstance

        #region MessageBoxButtonType

        /// <summary>
        /// Gets the type of <see cref="MessageBoxButton"/> this element represents
        /// </summary>
        public MessageBoxButtonType MessageBoxButtonType
        {
            get
            {
                // A button element with no button reports Cancel.
                if (this.button == null)
                    return MessageBoxButtonType.Cancel;
                else
                    return button.Type;
            }
        }
        #endregion //MessageBoxButtonType
    }
}
