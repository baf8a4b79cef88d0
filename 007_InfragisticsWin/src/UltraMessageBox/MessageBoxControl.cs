using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// The UI element for the UltraMessageBox.
	/// </summary>
	[ToolboxItem( false )] 
	public class MessageBoxControl : UltraControlBase
	{
        #region Constants

        // DEFAULT_ACTIVEBUTTONINDEX is the index for the button that has the default focus.
        // A value of -2 indicates the index has yet to be initialized from the default button.
        private const int DEFAULT_ACTIVEBUTTONINDEX = -2;
		internal const string DEFAULT_CAPTION = "";
		internal const MessageBoxButtons DEFAULT_MESSAGEBOXBUTTONS = MessageBoxButtons.OK;
		internal const MessageBoxDefaultButton DEFAULT_MESSAGEBOXDEFAULTBUTTON = MessageBoxDefaultButton.Button1;
		internal const MessageBoxIcon DEFAULT_MESSAGEBOXICON = MessageBoxIcon.None;
		internal const MessageBoxOptions DEFAULT_MESSAGEBOXOPTIONS = (MessageBoxOptions)0;

		#endregion //Constants

		#region Member Variables

		private MessageBoxUIElement controlUIElement;
		private UltraMessageBoxInfo messageBoxInfo;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		private Keys? lastKeyDownKeyData;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="MessageBoxControl"/>.
		/// </summary>
		public MessageBoxControl()
		{
		}

		#endregion //Constructor

		#region Base class overrides

	    #region ControlUIElement

	    /// <summary>
		/// Returns the main composite UIElement.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The element is rebuilt whenever the previous one has been disposed, so callers
				// always receive a live element.
				if ( this.controlUIElement == null ||
					this.controlUIElement.Disposed )
				{
					this.controlUIElement = new MessageBoxUIElement( this, this );
				}
				
				return this.controlUIElement;
			}
		}

	    #endregion //ControlUIElement

	    #region CreateComponentRole

	    /// <summary>
		/// Overrides the <see cref="ComponentRole"/> created by the base <see cref="UltraControlBase"/>. 
		/// </summary>
		/// <returns>Returns the ComponentRole that is tied to this control instance.</returns>
		protected override ComponentRole CreateComponentRole()
		{
			// Sharing the manager's role lets the dialog pick up the same app styling as the
			// component that launched it, when the manager has one.
			if ( this.MessageBoxInfo != null &&
				this.MessageBoxInfo.Manager != null &&
				this.MessageBoxInfo.Manager.ComponentRole != null )
			{
				return this.MessageBoxInfo.Manager.ComponentRole;
			}
			else
			{
				return new UltraControlRole( this, "UltraMessageBoxManager" );
			}
		}

	    #endregion //CreateComponentRole

	    #region Dispose

	    /// <summary>
		/// Called when the control is being disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				// Release the DrawFilter, CreationFilter and CursorFilter that may have
				// been taken over from the message box's manager.
				this.DrawFilter = null;
				this.CreationFilter = null;
				this.CursorFilter = null;

				this.messageBoxInfo = null;
			}

			base.Dispose( disposing );
		}

	    #endregion //Dispose

	    #region OnChangeUICues

	    /// <summary>
		/// Called when the <see cref="ShowFocusCues"/> and/or <see cref="HideFocusCues"/> properties change.
		/// </summary>
		protected override void OnChangeUICues( UICuesEventArgs e )
		{
			base.OnChangeUICues( e );

			// Only keyboard cue changes matter, since the buttons draw their own focus and access
			// key underlines.
			if ( e.ChangeKeyboard && this.ControlUIElement != null )
				this.ControlUIElement.DirtyChildElements( true );
		}

	    #endregion // OnChangeUICues

	    #region OnKeyDown

	    /// <summary>
        /// Method called when a key is initially pressed.
        /// </summary>
        /// <param name="e">An event arguments instance containing information about the key involved.</param>
        protected override void OnKeyDown( KeyEventArgs e )
        {
            base.OnKeyDown( e );

            this.lastKeyDownKeyData = e.KeyData;
        }

	    #endregion //OnKeyDown

	    #region OnKeyUp
	    /// <summary>
	    /// Called when a key is released.
	    /// </summary>
	    /// <param name="e"><see cref="KeyEventArgs"/> instance containing event data</param>
	    protected override void OnKeyUp(KeyEventArgs e)
	    {
            // Only react to key ups whose key down has reached this control.
            if (this.lastKeyDownKeyData == null)
                return;

	        switch (e.KeyData)
	        {
                case Keys.Return:
                case Keys.Space:
                    // when the keys are down, we need to use the active button index
                    // to determine which button to click so the user can use the tab
                    // key (or however) to determine which button will be clicked when
                    // enter or space is pressed
                    if (this.ClickActiveButton())
                    {
                        // Mark the event as being handled to be consistent with standard
                        // windows behavior.
                        e.Handled = true;
                    }

	                break;
	        }

	        base.OnKeyUp(e);
	    }
	    #endregion //OnKeyUp

	    #region ProcessDialogKey

	    /// <summary>
	    /// Processes arrow keys, tab, control-tab and escape.
	    /// </summary>
	    /// <param name="keyData">The <see cref="Keys"/> that were pressed</param>
	    /// <remarks>
	    /// This override is used to process keys used for navigating between the buttons
	    /// in the message box. This is needed since the buttons aren't actually UI controls
	    /// but rather owner drawn metric data. Also, this processing is here instead of at
	    /// the form level since we don't want this behavior applied to all forms. It should
	    /// correspond to the standard windows behavior for message boxes.
	    /// </remarks>
	    protected override bool ProcessDialogKey(Keys keyData)
	    {
	        switch (keyData)
	        {
                case Keys.Tab:
                case Keys.Right:
                case Keys.Down:
                {
	                this.FocusNextButton();
	                return true;
	            }
                case Keys.Tab | Keys.Control:
                case Keys.Left:
                case Keys.Up:
                {
	                this.FocusPreviousButton();
	                // Returns false unlike the forward case, so the key continues through normal
	                // dialog processing after the focus has moved.
	                return false;
	            }
                case Keys.Escape:
                    // If the dialog may be closed, escape acts as a click on the cancel button
                    if (this.AllowClose)
                        this.PerformButtonClick(MessageBoxButtonType.CANCEL);

	                // Escape is consumed even when closing is not allowed, so it never reaches the
	                // form's own cancel handling.
	                return true;
	        }
	        
	        return false;
	    }
	    #endregion //ProcessDialogKey

	    #region ProcessMnemonic

	    /// <summary>
	    /// Clicks the message box button whose mnemonic matches the specified character.
	    /// </summary>
	    /// <param name="charCode">The accelerator character associated with the control.</param>
	    /// <returns>True if a button was clicked; otherwise false.</returns>
	    /// <remarks>
	    /// <p class="body">
	    /// If no button corresponds to the specified mnemonic, a beep is played when sounds are enabled.
	    /// </p>
	    /// </remarks>
	    protected override bool ProcessMnemonic(char charCode)
        {
            // Don't check for mnemonics if we don't have buttons
            if (this.HasButtons)
            {
                char upperCaseMnemonic = char.ToUpper(charCode);

                IList<MessageBoxButton> list = this.MessageBoxInfo.Metrics.Buttons;
                MessageBoxButton tempButton = null;

                for (int looper = 0; looper < list.Count; looper++ )
                {
                    tempButton = list[looper];
                    // Matches on the original character; the upper-cased copy above is not used in
                    // the comparison. The first button whose text carries the access key wins.
                    if (Control.IsMnemonic(charCode, tempButton.Text))
                    {
                        this.PerformButtonClick(tempButton.Type);

                        return true;
                    }
                }
            }

            // Reached both when there are no buttons and when no button text matches.
            if (this.MessageBoxInfo.EnableSoundsResolved == DefaultableBoolean.True)
                SystemSounds.Beep.Play();

            return false;
        }

	    #endregion //ProcessMnemonic

        #endregion

        #region Properties

        /// <summary>
        /// An object that encapsulates all the arguments to be specified in the <see cref="MessageBox"/> dialog.
        /// </summary>
        public UltraMessageBoxInfo MessageBoxInfo
        {
            get
            {
                // Lazily creates an info so the control always has one; at design time it uses
                // sample content so the designer shows a realistic dialog.
                if (this.messageBoxInfo == null)
                {
                    // Design mode support
                    // 
                    if ( this.DesignMode )
                    {
                        // Pass in a valid info so the message box dialog shows up
                        // at design-time with the correct appearance.
                        // 
                        this.MessageBoxInfo = new UltraMessageBoxInfo( 
                            MessageBoxStyle.Default,
                            null,
                            string.Empty,
                            "<span style=\"font-weight:bold;\">Name: Infragistics Ultimate UI for Windows Forms</span> <br/>Publisher: Infragistics",
                            "Do you want to run this software?",
                            null,
                            string.Empty,
                            "While files from the Internet can be useful, this file type can potentially harm your computer. Only run software from publishers you trust. <a href=\"http://www.infragistics.example\">Infragistics Website</a>",
                            string.Empty,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Hand,
                            MessageBoxDefaultButton.Button1,
                            DefaultableBoolean.False,
                            null 
                        );
                    }
                    else
                    {
                        this.MessageBoxInfo = new UltraMessageBoxInfo(); 
                    }
                }

                return this.messageBoxInfo;
            }
            set
            {
                // Assigning the same instance again does nothing, so the handler is never attached
                // twice.
                if (this.messageBoxInfo != value)
                {
                    // Detach from the old info before replacing it so it stops driving layout on
                    // this control.
                    if (this.messageBoxInfo != null)
                        this.messageBoxInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.messageBoxInfo = value;
                    
                    if (this.messageBoxInfo != null)
                    {
                        // The back reference and metrics are set up before subscribing, so the
                        // first change notification already sees valid metrics.
                        this.messageBoxInfo.MessageBoxControl = this;
                    
                        this.messageBoxInfo.Metrics.GenerateMetricsData();
                    
                        this.messageBoxInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                }
            }
        }

        /// <summary>
		/// Returns the size the control needs to appear as the way it has been set up.
		/// </summary>
        public System.Drawing.Size PreferredControlSize
        {
            get
            {
                return this.MessageBoxInfo.Metrics.MessageBoxControl_Size;
            }
        }

        /// <summary>
        /// Indicates whether the messagebox has button elements.
        /// </summary>
        private bool HasButtons
        {
            get
            {
                return this.messageBoxInfo != null &&
                    this.messageBoxInfo.Metrics != null &&
                    this.messageBoxInfo.Metrics.HasButtons;
            }
        }

        /// <summary>
        /// Indicates the event handler for SubObjectPropChange events.
        /// </summary>
        private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                if (this.subObjectPropChangeHandler == null)
                    this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChange);

                return this.subObjectPropChangeHandler;
            }
        }

	    #region ActiveButton [Internal]

        // Indicates which button is the active button (the buttons of a message box can 
        // receive a focus cue animation like other ui controls)
        private int activeButtonIndex = DEFAULT_ACTIVEBUTTONINDEX;

        // The active button index is lazily initialized from the default button
        // specified in the info.
        // 
        internal int ActiveButtonIndex
        {
            get 
            {
                if ( this.activeButtonIndex == DEFAULT_ACTIVEBUTTONINDEX )
				{
                    // The enum stores the default button in steps of 256, so dividing gives a
                    // zero-based index: Button1 maps to 0, Button2 (256) to 1, Button3 (512) to 2.
                    // Only the upper bound is checked here; the result is never negative for these
                    // values.
                    this.activeButtonIndex = ( int ) messageBoxInfo.DefaultButton / 256;

					// Make sure the value isn't out of range 
					if (this.activeButtonIndex >= this.messageBoxInfo.Metrics.Buttons.Count)
						this.activeButtonIndex = 0;
				}

                return activeButtonIndex;
            }
            set 
            { 
                this.activeButtonIndex = value;
            }
        }

	    #endregion //ActiveButton

	    #region AllowClose

	    // A flag that indicates whether the dialog can by closed by clicking it's close X button or by
	    // pressing the escape key. 
	    private bool allowClose = true;
		internal bool AllowClose
		{
			get { return this.allowClose; }

			set
			{
				// The close button is only updated when the value really changes; the form may not
				// exist yet, in which case only the flag is stored.
				if (this.allowClose != value)
				{
					this.allowClose = value;

					// if we have a parent form then enable or disable the close button accordingly
					Form parent = this.FindForm();

					if (parent != null)
						Infragistics.Win.Utilities.EnableFormCloseButton(parent, this.allowClose);
				}
			}
		}

	    #endregion //AllowClose

        internal bool ShowKeyboardCuesInternal
        {
            get
            {
                return this.ShowKeyboardCues;
            }
        }

	    #endregion //Properties

        #region Methods

	    #region ClickActiveButton

	    // Clicks the currently focused button
	    private bool ClickActiveButton()
	    {
	        if (!this.HasButtons)
	            return false;
            
		    // Out-of-range indexes are rejected rather than clicking a wrong button.
		    int current = this.ActiveButtonIndex;

		    if (current < 0 || current >= this.messageBoxInfo.Metrics.Buttons.Count)
			    return false;

		    // Reads the backing field directly; the getter call above has already resolved it from
		    // the sentinel, so both hold the same index.
		    this.PerformButtonClick(this.messageBoxInfo.Metrics.Buttons[this.activeButtonIndex].Type);

		    return true;
	    }

	    #endregion //ClickActiveButton

        #region FocusNextButton

        private void FocusNextButton()
		{
            if (!this.HasButtons)
                return;

			// Each step goes through the property so the lazy default is resolved before
			// incrementing. With three buttons, index 2 wraps to 0.
			this.ActiveButtonIndex++;
			
			if (this.ActiveButtonIndex >= this.messageBoxInfo.Metrics.Buttons.Count)
			{
				this.ActiveButtonIndex = 0;
			}

			this.ControlUIElement.DirtyChildElements(true);
		}

	    #endregion //FocusNextButton

        #region FocusPreviousButton

        private void FocusPreviousButton()
		{
            if (!this.HasButtons)
                return;

			// With three buttons, index 0 steps to -1 and wraps to 2.
			this.ActiveButtonIndex--;
			
			if (this.ActiveButtonIndex < 0)
			{
				this.ActiveButtonIndex = this.messageBoxInfo.Metrics.Buttons.Count - 1;
			}

			this.ControlUIElement.DirtyChildElements(true);
		}

        #endregion //FocusPreviousButton

	    #region PerformButtonClick

	    /// <summary>
	    /// Called when a button is clicked. This method sets the dialog result based on
	    /// the type of the button.
	    /// </summary>
	    /// <param name="buttonType">Specifies the type of the button that was clicked.</param>
	    internal void PerformButtonClick(MessageBoxButtonType buttonType)
	    {
		    Form form = Utilities.FindForm(this);

		    // Outside the dialog form (for example on a design surface) a click only moves the
		    // active button to the clicked one instead of closing anything.
		    if (form != null && form is MessageBoxDialog)
		    {
                // Help never closes the dialog; the manager is notified before the help itself is
                // shown.
                if (buttonType == MessageBoxButtonType.HELP)
                {
                    UltraMessageBoxInfo messageBoxInfo = this.MessageBoxInfo;

                    if (messageBoxInfo != null)
                    {
                        // Call the OnHelpButtonClicked method on the manager that allows
                        // the user to intercept the help button click
                        if (messageBoxInfo.Manager != null)
                            messageBoxInfo.Manager.OnHelpButtonClicked();

                        if (messageBoxInfo.HelpInfo != null)
                            messageBoxInfo.HelpInfo.ShowHelp();
                    }
                }
                else
                {
                    // Setting the result before closing lets the form's closing handler see which
                    // button ended the dialog.
                    form.DialogResult = MessageBoxButton.DialogResultFromButtonType(buttonType);

                    form.Close();
                }
		    }
		    else
		    {
                List<MessageBoxButton> buttons = this.MessageBoxInfo.Metrics.Buttons;

                for (int looper = 0; looper < buttons.Count; looper++)
                {
                    if (buttons[looper].Type == buttonType)
                    {
                        this.activeButtonIndex = looper;

                        this.ControlUIElement.DirtyChildElements();

                        break;
                    }
                }
		    }
	    }

	    #endregion //PerformButtonClick

        #endregion

        #region Events

        #region OnSubObjectPropChange

        /// <summary>
        /// Called when a sub object of the control raises a prop change notification.
        /// </summary>
        /// <param name="propChangeInfo">PropChangeInfo containing information about the prop that was changed.</param>
        protected virtual void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
        {
            // don't care about some changes (e.g. Owner)
            if (propChangeInfo.PropId is MessageBoxPropertyIds)
            {
                switch ((MessageBoxPropertyIds)propChangeInfo.PropId)
                {
                    // These settings do not change layout, so metrics are not regenerated for
                    // them.
                    case MessageBoxPropertyIds.Owner:
                    case MessageBoxPropertyIds.Caption:
                    case MessageBoxPropertyIds.EnableSounds:
                        break;
                    default:
                        // Metrics are regenerated before the elements are dirtied, so the redraw
                        // uses the new layout.
                        this.MessageBoxInfo.Metrics.GenerateMetricsData();
                        this.ControlUIElement.DirtyChildElements();
                        break;
                }

            }
        }
	    #endregion //OnSubObjectPropChange

	    #endregion //Events

        #region AccessibilityObject

        /// <summary>
        /// Creates and returns a new 
        /// MessageBoxControl AccessibleObject.
        /// </summary>
        /// <returns>
        /// A MessageBoxControlAccessibleObject instance
        /// </returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new MessageBoxControlAccessibleObject(this);
        }

        /// <summary>
        /// Provides accessibility information for a 
        /// MessageBoxControl instance
        /// </summary>
        protected class MessageBoxControlAccessibleObject : UltraControlBase.UltraControlAccessibleObject
        {
            private MessageBoxControl messageBoxControl;

            public MessageBoxControlAccessibleObject(MessageBoxControl messageBoxControl)
                : base(messageBoxControl)
            {
                this.messageBoxControl = messageBoxControl;
            }

            #region default action

            /// <summary>
            /// Returns the default accessible action of the control.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    // Assumes at least one button exists; with none, indexing the list throws.
                    int index = this.messageBoxControl.ActiveButtonIndex;
                    return this.messageBoxControl.MessageBoxInfo.Metrics.Buttons[index].Text;
                }
            }

			/// <summary>
			/// Performs the action that corresponds to the ActiveButton's 
			/// text (i.e. "Yes", "No") 
			/// </summary>
			public override void DoDefaultAction()
			{
                MessageBoxButtonType buttonType = 
                    this.messageBoxControl.MessageBoxInfo.Metrics.Buttons[this.messageBoxControl.ActiveButtonIndex].Type;

                this.messageBoxControl.PerformButtonClick(buttonType);
			}

            #endregion //default action

            #region GetChild

            /// <summary>
            /// Gets an AccessibleObject that represents a message box button.
            /// </summary>
            /// <param name="index">The zero-based index of the child accessible object in the buttons collection</param>
            /// <returns>An AccessibleObject if a child is present at the specified index; otherwise, null</returns>
            public override AccessibleObject GetChild(int index)
            {
                MessageBoxUIElement root = this.messageBoxControl.ControlUIElement as MessageBoxUIElement;

                List<UIElement> elements = null != root ? root.AccessibleElements : null;

                if (null == elements ||
                    index < 0 ||
                    index >= elements.Count)
                    return null;

                return elements[index].AccessibilityInstance;
            }

            #endregion //GetChild

            #region GetChildCount

            /// <summary>
            /// Gets the number of children of this AccessibleObject.
            /// </summary>
            /// <returns>The number of child accessible objects for this instance.</returns>
            public override int GetChildCount()
            {
                MessageBoxUIElement root = this.messageBoxControl.ControlUIElement as MessageBoxUIElement;

                List<UIElement> accessibleElements = null != root ? root.AccessibleElements : null;
                if ( null == accessibleElements )
                    return 0;

                return accessibleElements.Count;
            }

            #endregion //GetChildCount

            #region GetFocused

            /// <summary>
            /// Gets the AccessibleObject which is currently focused.
            /// </summary>
            /// <returns>An AccessibleObject that represents the currently focused message box button.</returns>
            public override AccessibleObject GetFocused()
            {
                MessageBoxButton button = this.messageBoxControl.MessageBoxInfo.Metrics.Buttons[this.messageBoxControl.ActiveButtonIndex];
                return button.AccessibleObjectInstance;
            }

            #endregion //GetFocused

            #region GetSelected

            /// <summary>
            /// Gets the AccessibleObject which is currently selected.
            /// </summary>
            /// <returns>An AccessibleObject that represents the currently selected message box button.</returns>
            public override AccessibleObject GetSelected()
            {
                return this.GetFocused();
            }

            #endregion //GetSelected

            #region HitTest

            /// <summary>
            /// Gets the AccessibleObject which is located at the specified position.
            /// </summary>
            /// <param name="x">The horizontal screen coordinate.</param>
            /// <param name="y">The vertical screen coordinate.</param>
            /// <returns>The AccessibleObject at the specified position, or null.</returns>
            public override AccessibleObject HitTest(int x, int y)
            {
                Rectangle bounds = this.messageBoxControl.Bounds;

                // Bounds are in parent coordinates but are converted as if they were client
                // coordinates, so this check depends on where the control sits in its form.
                if (this.messageBoxControl.RectangleToScreen(bounds).Contains(x, y))
                {
                    return this.messageBoxControl.AccessibilityObject;
                }

                UIElement controlUIElement = this.messageBoxControl.ControlUIElement;

                if (controlUIElement == null)
                    return null;

                return controlUIElement.HitTest(x, y);
            }

            #endregion //HitTest

            #region Name

            public override string Name
            {
                get
                {
                    // An explicit accessible name takes priority over the message text.
                    if (this.messageBoxControl.AccessibleName != null)
                        return this.messageBoxControl.AccessibleName;

                    return this.messageBoxControl.MessageBoxInfo.Text;
                }
            }

            #endregion //Name

			#region Role
			public override AccessibleRole Role 
			{
				get 
				{
					// Only the default role is replaced by Client; an explicitly set role is
					// reported as is.
					if (this.messageBoxControl.AccessibleRole != AccessibleRole.Default)
						return base.Role;

					return AccessibleRole.Client;
				}
			}
			#endregion Role
        }

        #endregion //AccessibilityObject

    }
}
