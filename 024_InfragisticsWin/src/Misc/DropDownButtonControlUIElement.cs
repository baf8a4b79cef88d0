using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.Misc
{
    #region DropDownButtonControlUIElement

    /// <summary>
    /// Class representing the UltraDropDownButton control element.
    /// </summary>
    public class DropDownButtonControlUIElement : ControlUIElementBase
    {
        #region Constructor


        /// <summary>
        /// Initializes a new instance of the DropDownButtonControlUIElement class.
        /// </summary>
        /// <param name="splitButton">The UltraDropDownButton control that is being mapped to this element.</param>
        public DropDownButtonControlUIElement(UltraDropDownButton splitButton)
            : base(splitButton, splitButton)
        {
        }
        #endregion // Constructor

        #region Base Class Overrides

            #region BorderStyle

		/// <summary>
		/// Specifies how the edges of the element should be drawn when the element has borders.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                // The solid outline is drawn only for the default button with ShowOutline set, and
                // only when the OS theme is not being used to draw it.
                UltraDropDownButton button = this.Control as UltraDropDownButton;

				if ( button != null &&
                    button.IsDefault && button.ShowOutline )
	            {
					if ( !XPThemes.IsThemeActive || !button.UseOsThemesResolved )
						return UIElementBorderStyle.Solid;
	            }

	            return UIElementBorderStyle.None;
			}
		}
			#endregion BorderStyle
    
            #region PositionChildElements

        /// <summary>
        /// Arranges the child elements of the control element.
		/// </summary>
		protected override void PositionChildElements()
		{
            // clear the array...
            this.ChildElements.Clear();

            Rectangle rect = this.RectInsideBorders;

            UltraDropDownButton splitButton = (UltraDropDownButton)this.Control;

            bool showDropDown   = splitButton.HasSplitDropDownButton;


            if ( showDropDown )
            {
                // create the drop down element
                //
                int width = 13;
                
                Rectangle ddBtnRect = new Rectangle(
                    rect.Right - width,
                    rect.Top ,
                    width,
                    rect.Height);
                rect.Width -= width;

                SplitButtonDropDownUIElement dropDownButtonElement = this.DropDownElement;                
                dropDownButtonElement.Rect = ddBtnRect;

				// In these 3D-like styles the left edge of the arrow part draws as Middle, a
				// divider line, instead of a full border, so it joins the main part without a
				// doubled edge.
				switch ( splitButton.ButtonStyleResolved )
				{
					case UIElementButtonStyle.Button3D:
					case UIElementButtonStyle.Button3DOld:
					case UIElementButtonStyle.Office2003ToolbarButton:
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.WindowsVistaButton:
						dropDownButtonElement.BorderSides = 
							System.Windows.Forms.Border3DSide.Top |
							System.Windows.Forms.Border3DSide.Right |
							System.Windows.Forms.Border3DSide.Bottom |
							System.Windows.Forms.Border3DSide.Middle;
						break;
					default:
						dropDownButtonElement.BorderSides = System.Windows.Forms.Border3DSide.All;
						break;
				}

                //ChildElement style will be the same as our external object.
                dropDownButtonElement.HotTracking = splitButton.UseHotTrackingResolved;

                // add the dropdown element to the child elements collection
                //
                this.ChildElements.Add(dropDownButtonElement);
            }


            // primary button element is always at the top
            //
            SplitButtonUIElement primaryButtonElement = this.SplitButtonElement;
                        
            //ChildElement style will be the same as our external object.
            primaryButtonElement.HotTracking = splitButton.UseHotTrackingResolved;
            
            // The primary element is dirtied before its rectangle is set, so its contents are laid
            // out again for the new width even when the rectangle itself is unchanged.
            primaryButtonElement.DirtyChildElements(false);
            primaryButtonElement.Rect = rect;
                    
            // add the split button element to the child elements collection
            //
            this.ChildElements.Add(primaryButtonElement);
        }
		#endregion //PositionChildElements	
            
        #endregion // Base Class Overrides

        #region SplitButtonDropDownUIElement

        private SplitButtonDropDownUIElement dropDownElement;

        private SplitButtonDropDownUIElement DropDownElement
        {
            get
            {
                if (this.dropDownElement == null)
                {
                    // These child elements are created once and reused on every layout, so the
                    // button state kept on them survives repositioning.
                    this.dropDownElement = new SplitButtonDropDownUIElement(this);
                }

                return this.dropDownElement;
            }
        }
        #endregion // SplitButtonDropDownUIElement

        #region SplitButtonUIElement

        private SplitButtonUIElement splitButtonElement;

        private SplitButtonUIElement SplitButtonElement
        {
            get
            {
                if (this.splitButtonElement == null)
                {
                    this.splitButtonElement = new SplitButtonUIElement( this );
                }

                return this.splitButtonElement;
            }
        }
        #endregion // SplitButtonUIElement

        #region SplitButton
        private UltraDropDownButton SplitButton
        {
            get
            {
                return this.Control as UltraDropDownButton;
            }
        }
        #endregion // SplitButton

		#region UIRole

		/// <summary>
		/// Returns the UIRole  for this element.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="UIRole"/> is used to determine how to transform the <b>AppStyling</b> Role information into actual settings for the element(s).</p>
		/// </remarks>
		/// <value>The associated <see cref="UIRole"/>.</value>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetMainRole( this.SplitButton );
			}
		}
		#endregion //UIRole

        #region Methods


        #region GetDropDownButtonState

        internal UIElementButtonState GetDropDownButtonState( UIElementButtonState baseState )
        {
            UIElementButtonState state = baseState;

            // At design time the part is always drawn as hot but never as pressed.
            if ( this.SplitButton.IsDesignMode )
            {
                state |= UIElementButtonState.MouseOver;

				state &= ~UIElementButtonState.MouseDown;
            }
            else if (this.SplitButton.IsDroppedDown)
            {
                // While the menu is open, the arrow part is shown as pressed.
                state |= UIElementButtonState.MouseDownAndOver;
            }
            else
            {
                UIElementButtonState hotState = this.SplitButtonElement.ButtonState;
				// Only the mouse bits of the main part are copied, so pressing or hovering the
				// main part also highlights the arrow part.
				hotState &= UIElementButtonState.MouseDownAndOver;

                state |= hotState;
            }

            return state;
        }
        #endregion // GetDropDownButtonState

        #region GetPrimaryButtonState

        internal UIElementButtonState GetPrimaryButtonState( UIElementButtonState baseState )
        {
            UIElementButtonState state = baseState;
           
            if ( this.SplitButton.IsDesignMode )
            {
                state |= UIElementButtonState.MouseOver;

                state &= ~UIElementButtonState.MouseDown;
            }
            else
            {
                UltraDropDownButton button = this.SplitButton;

                if (button.IsDroppedDown)
                {
                    bool hasSplit = button.HasSplitDropDownButton;

                    // Without a separate arrow part, the whole button is pressed while dropped
                    // down. With one, the main part only shows as hot.
                    if (!hasSplit)
                    {
                        state |= UIElementButtonState.MouseDownAndOver;
                    }
                    else
                    {
                        state |= UIElementButtonState.MouseOver;
                        state &= ~UIElementButtonState.MouseDown;
                    }
                }
                else
                {
                    bool  hasSplit = button.HasSplitDropDownButton;
                    if ( hasSplit )
                    {
                        UIElementButtonState splitState = this.DropDownElement.ButtonState;

                        // Hovering or pressing the arrow part lights the main part as hot, but
                        // never as pressed.
                        if ( ( splitState & UIElementButtonState.MouseDownAndOver ) != 0 )
                        {
                            state |= UIElementButtonState.MouseOver;
                        }
                    }
                }
            }

            return state;
        }
        #endregion // GetPrimaryButtonState

        #region NotifyButtonStateChanged

        internal void NotifyButtonStateChanged( ButtonUIElementBase buttonElement )
        {
            // Each part's drawn state depends on the other part's state, so both parts are rebuilt
            // on any change.
            this.DirtyChildElements( true );
        }
        #endregion // NotifyButtonStateChanged

        #endregion // Methods

        #region CloseUp

        /// <summary>
        /// Closes down the drop down menu if it's open.
        /// </summary>
        protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
        {
            UltraDropDownButton button = (UltraDropDownButton)this.Control;

            // A press while the menu is open only closes it. Returning true stops the normal
            // processing of the click.
            if ( button.IsDroppedDown )
            {
                button.CloseUp( );
                return true;
            }
            
            return false;
        }

        #endregion // CloseUp
        #region DrawBackColor

		/// <summary>
		/// Does not draw a back color since the child button element draws it.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// The SplitButtonUIElement already draws the background color...
		}
        #endregion // DrawBackColor

        #region RightToLeft

		// Use the actual control's since the elements don't
		// do anything with the rtl setting.
		//
        /// <summary>
        /// Returns the right to left setting of the control.
        /// </summary>
        public override System.Windows.Forms.RightToLeft RightToLeft
        {
            get
            {
                return this.Control.RightToLeft;
            }
        }

        #endregion // RightToLeft
    }
    #endregion // DropDownButtonControlUIElement
}
