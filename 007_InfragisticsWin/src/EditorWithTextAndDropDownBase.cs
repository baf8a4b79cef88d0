using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.Win.Touch;

namespace Infragistics.Win
{
    /// <summary>
    /// A class that allows you to edit/display text and provides a drop down
    /// </summary>
	public abstract class EditorWithTextAndDropDownBase : EditorWithText, IEmbeddableTextBoxListener
    {
        #region Fields

        /// <summary>
        /// Width used by GetSize when full sizing is off and the button is counted. ValueOnly
        /// sizing uses 100 instead.
        /// </summary>
        private const int idealDropWidth = 121;

        // cached event handlers
        private EventHandler closeUpEventHandler = null;

        /// <summary>
        /// By default, closing the drop down returns focus to the text box. DoCloseUp still checks
        /// which form is active.
        /// </summary>
        private bool setFocusToEditControlOnCloseUp = true;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="EditorWithTextAndDropDownBase" />
        /// </summary>
        protected EditorWithTextAndDropDownBase()
        {

        }

        /// <summary>
        /// Initializes a new <see cref="EditorWithTextAndDropDownBase" />
        /// </summary>
        /// <param name="defaultOwner">Default owner for the new embeddable editor component.</param>        
        protected EditorWithTextAndDropDownBase( EmbeddableEditorOwnerBase defaultOwner )
            : base( defaultOwner )
        {

        }

        #endregion // Constructors

        #region Base Class Overrides

        #region CanFocus

		/// <summary>
		/// Indicates if the editor can receive focus.
		/// </summary>
		public override bool CanFocus
		{
			get 
			{ 
				return true; 
			}
        }
        #endregion // CanFocus

        #region ControlToDrop (abstract)

        /// <summary>
        /// Gets the control to drop when the user clicks on the drop down button (abstract)
        /// </summary>
        protected abstract Control ControlToDrop { get; }
        #endregion ControlToDrop (abstract)

        #region ControlToDropValue

        /// <summary>
        /// Gets the value of the control to drop (abstract).
        /// </summary>
        protected abstract object ControlToDropValue { get; }
        #endregion ControlToDropValue

        #region ShouldCommitControlToDropValue

        /// <summary>
        /// Indicates whether the value of the control to drop should be committed to the editor when the drop down closes (abstract).
        /// </summary>
        protected abstract bool ShouldCommitControlToDropValue { get; }
        #endregion ShouldCommitControlToDropValue

        #region CreateEmbeddableUIElement (abstract)
        protected abstract EditorWithTextAndDropDownUIElementBase CreateEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip);
        #endregion CreateEmbeddableUIElement (abstract)

        #region Focused

		/// <summary>
		/// Indicates if the control has the input focus.
		/// </summary>
		public override bool Focused
		{
			get
			{
				// in an edit operation?
				if ( this.IsInEditMode == false )
					return false;

				return this.TextBox.Focused;
			}
        }
        #endregion // Focused

        #region Focus

		/// <summary>
		/// Attempts to set the focus to the object. 
		/// </summary>
		/// <returns>Returns true if focus was moved.</returns>
		public override bool Focus()
		{
			// in an edit operation?
			if ( this.IsInEditMode == false )
				return false;

			return this.TextBox.SetFocusWithValidation();
        }
        #endregion //Focus

        #region IsValid

		/// <summary>
		/// Indicates if the editor's value is valid.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property will raise an exception if the editor is not in an edit operation.</para>
		/// </remarks>
		/// <exception cref="System.ArgumentException"><b>ArgumentException</b> - If the editor currently is not in an edit operation (IsInEditMode is false)</exception>		
		public override bool IsValid
		{
			get
			{
				if ( this.IsInEditMode == false )
					throw new ArgumentException(SR.GetString("LE_ArgumentException_14"));

				bool isValid = base.IsValid;

				// Invalid text still counts as valid when a value exists and no data filter
				// handles Parse. The text is then converted to that value. Example: junk text with
				// EditorValue 5 and no filter gives true.
				if ( ! isValid && ( null == this.DataFilter || DefaultableBoolean.True != this.dfCache.CanHandle[ (int)OverridableOperation.Parse ] ) )
				{
					// If edit text is not valid, but there is a valid value, then consider the 
					// editor valid. Because if retrieving the value attributes were valid, 
					// then the edit text will be converted to the value attributes.
					if ( null != this.EditorValue )
						return true;
				}
				
				return isValid;
			}
        }
        #endregion //IsValid

        #region CurrentEditText

		/// <summary>
		/// Gets the current value of the text displayed for editing.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property is only valid while the current editor is in an edit operation (IsInEditMode). Accessing this property if the editor currently is not in an edit operation will raise an exception.</para>
		/// </remarks>
		/// <exception cref="System.InvalidOperationException"><b>InvalidOperationException</b> - If the editor currently is not in an edit operation (IsInEditMode is false)</exception>
		/// <returns>String containing the current text in the editor</returns>        
		public override string CurrentEditText
		{
			get
			{
				if (!this.IsInEditMode)
					throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_138"));

				return this.TextBox.Text;
			}
        }
        #endregion // CurrentEditText

        #region ShouldSelectAllTextOnFocus

        /// <summary>
        /// No select-all on focus. Text is selected explicitly when the drop down opens or closes.
        /// </summary>
        protected internal override bool ShouldSelectAllTextOnFocus
        {
            get { return false; }
        }
        #endregion // ShouldSelectAllTextOnFocus

        #region SupportsAutoSizeEdit

        /// <summary>
		/// Gets a value indicating whether the editor supports AutoSize mode for edit layout and will grow/shrink the edit area as the content changes. 
		/// </summary>
		public override bool SupportsAutoSizeEdit
		{
			get
			{
				return false;
			}
        }
        #endregion // SupportsAutoSizeEdit

        #region SupportsDropDown
		/// <summary>
		/// Gets a value indicating whether the editor supports displaying a drop-down. 
		/// </summary>
		public override bool SupportsDropDown
		{
			get
			{
				return true;
			}
		}
        #endregion // SupportsDropDown

        #region SupportsSelectableText
		/// <summary>
		/// Gets a value indicating whether the context allows you to select portions of the current context.
		/// </summary>
		public override bool SupportsSelectableText
		{
			get
			{
				return true;
			}
        }
        #endregion // SupportsSelectableText

        #endregion // Base Class Overrides

        #region IEmbeddableTextBoxListener Members

        void IEmbeddableTextBoxListener.OnTextChanged()
        {
            bool isFilteredValueValid;

            // Runs during an edit, so ElementBeingEdited is expected to be set.
            EmbeddableUIElementBase elem = this.ElementBeingEdited;

            // convert the captions to values and set it.
            Object editorVal = this.GetDataFilteredDestinationValue(ConversionDirection.DisplayToEditor, out isFilteredValueValid, elem.Owner, elem.OwnerContext);
            // If the filter rejects the conversion, the raw text becomes the editor value.
            if (!isFilteredValueValid)
                editorVal = this.TextBox.Text;

            this.EditorValue = editorVal;

            // Since the value might be modified based on 
            // user input (e.g. date editor or masked input
            // editor) the event should be raised here.
            this.RaiseValueChangedEvent();
        }

        /// <summary>
        /// Leaving the text box closes an open drop down. DoDropDown suppresses the owner's leave
        /// notification while the list is shown.
        /// </summary>
        void IEmbeddableTextBoxListener.OnLeave()
        {
            if ( this.IsDroppedDown )
                this.CloseUp();
        }

        void IEmbeddableTextBoxListener.OnKeyDown( KeyEventArgs e )
        {
            this.OnEmbeddableTextBoxListenerKeyDown( e );
        }

        void IEmbeddableTextBoxListener.OnKeyUp( KeyEventArgs e )
        {
        }

        void IEmbeddableTextBoxListener.OnMouseWheel( MouseEventArgs e )
        {
        }

        #endregion // IEmbeddableTextBoxListener Members

        #region OnOwnerKeyDown (IEmbeddableTextBoxListener Implementation)

        /// <summary>
        /// Called by the owner when one if its keys has been pressed down.
        /// Used to provide dropdown for arrow down...
        /// </summary>
        /// <param name="e"></param>
        protected override void OnOwnerKeyDown(KeyEventArgs e)
        {
            // Keys from the owner are ignored unless an edit is in progress.
            if ( !this.IsInEditMode )
                return;

            IEmbeddableTextBoxListener _this = this;
            _this.OnKeyDown( e );
        }
        #endregion // OnOwnerKeyDown (IEmbeddableTextBoxListener Implementation)

        #region OnOwnerKeyUp

        /// <summary>
        /// Called by the owner when one if its keys has been released.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnOwnerKeyUp(KeyEventArgs e)
        {
            if ( !this.IsInEditMode )
                return;

        }
        #endregion // OnOwnerKeyUp

        #region OnAfterEnterEditModeHelper

        /// <summary>
        /// Performs any additional processing required after switching to edit mode.
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            // Children are dirtied before the base runs, so edit elements are rebuilt for edit
            // mode.
            this.ElementBeingEdited.DirtyChildElements(true);
            
            base.OnAfterEnterEditMode();
        }
        #endregion // OnAfterEnterEditModeHelper

        #region GetSize

        /// <summary>
        /// Returns the size necessary to display the current editor
        /// </summary>
        /// <param name="sizeInfo">An <see cref="EmbeddableEditorBase.EditorSizeInfo"/> instance providing criteria for the required size.</param>
        protected override System.Drawing.Size GetSize(ref EmbeddableEditorBase.EditorSizeInfo sizeInfo)
        {
            EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
            object ownerContext = sizeInfo.OwnerContext;

            // Calculate the size similar to the EditorWithText but use an approximate width
            // for the drop down width.
            Size size = this.InternalGetSize(owner, ownerContext, sizeInfo.ValueOnly, sizeInfo.Full, false, sizeInfo.MaxTextWidth, false, false, sizeInfo.IsToolTip);

            // If they also want the borders included then compute that as well.
            //
            if (sizeInfo.IncludeBorders)
            {
                this.AdjustSizeForOwnerBorders(owner, ownerContext, ref size);
            }

            EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle(ownerContext);

            if ( !sizeInfo.IncludeBorders )
            {
                // The client area is only wanted without borders. Office2000 borders take 2px a
                // side, so 4 is added.
                if ( displayStyle == EmbeddableElementDisplayStyle.Office2000 )
                {
                    // For non-borders case, we want to return the padding adjusted size only
                    // which is client area size.
                    //
                    size.Height += 4;
                    size.Width += 4;
                }
                else if ( displayStyle == EmbeddableElementDisplayStyle.OfficeXP 
                    || displayStyle == EmbeddableElementDisplayStyle.Office2003
                    || displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005
					|| displayStyle == EmbeddableElementDisplayStyle.Office2007
					|| displayStyle == EmbeddableElementDisplayStyle.WindowsVista
                    || displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon 
                    || displayStyle == EmbeddableElementDisplayStyle.Office2010
                    || displayStyle == EmbeddableElementDisplayStyle.Office2013 )
                {
                    // For non-borders case, we want to return the padding adjusted size only
                    // which is client area size.
                    // In these styles the borders are 1px so we need
                    // to adjust with 2 px to get the client area optimally (padded) sized
                    //
                    size.Height += 2;
                    size.Width += 2;
                }
            }

            // When they don't want full sizing, set the width to some ideal value.
            //
            if (!sizeInfo.Full)
            {
                // This overwrites the width, so the display-style additions above affect only the
                // height when Full is off.
                size.Width = sizeInfo.ValueOnly ? 100 : idealDropWidth;
            }

            // Add in the padding if applicable
            //
            Size padding = System.Drawing.Size.Empty;
            owner.GetPadding(ownerContext, out padding);
            // Padding applies on both sides, hence doubled.
            size.Width += padding.Width * 2;
            size.Height += padding.Height * 2;

            size.Width += 2;			// Account for right edge overlap of the text area and the dropdown.

            // Add on the width for the drop-down button.
            //
            if (!sizeInfo.ValueOnly)
            {
                if ( !this.AreTouchMetricsEnabled( owner, ownerContext ) )
                {
                    // The button is as wide as a vertical scroll bar, or as a touch element when
                    // touch metrics are on.
                    size.Width += System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
                }
                else
                {
                    size.Width += TouchUtilities.GetTouchElementSize( ).Width;
                }
            }

            return size;
        }
        #endregion // GetSize

        #region GetEmbeddableElementType
        /// <summary>
		/// Returns the <see cref="Type"/> of the <see cref="EmbeddableUIElementBase"/>-derived object that this editor uses to display itself.
        /// </summary>
		public override System.Type GetEmbeddableElementType()
		{
			return typeof( EditorWithTextAndDropDownUIElementBase );
        }
        #endregion // GetEmbeddableElementType

        #region EditorWithTextUIElement
        /// <summary>
        /// Returns the EditorWithTextUIElement for the current context
        /// </summary>
        protected internal override EditorWithTextUIElement EditorWithTextUIElement
        {
            get 
            {
                // Null when the edited element has no EditorWithTextUIElement descendant.
                // ElementBeingEdited must not be null here.
                EditorWithTextUIElement element = this.ElementBeingEdited.GetDescendant(typeof(EditorWithTextUIElement)) as EditorWithTextUIElement;
                return element;
            }
        }
        #endregion // EditorWithTextUIElement

        #region GetEmbeddableElement

        /// <summary>
        /// Gets the editor element to be used for displaying the current editor context.
        /// </summary>
        /// <param name="parentElement">Parent element</param>
        /// <param name="owner">Owner of the embeddable element</param>
        /// <param name="ownerContext">Context of the embeddable element</param>
        /// <param name="includeEditElements">True if element should include edit elements</param>
        /// <param name="reserveSpaceForEditElements">True if space should be reserved for edit elements even if edit elments are not present</param>
        /// <param name="drawOuterBorders">True if edit element should include a border. This is ignored if the display style doesn't support borders.</param>
		/// <param name="previousElement">The previous element that can be returned if it applies for the current conditions.</param>
        /// <param name="isToolTip">Indicates if the editor requested the embedable element for showing a tooltip</param>
        /// <returns>Returns and instance of an ObjectUIElement</returns>
        public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
        {
            // We reuse the element if we're already editing and if the element's type
            // is the same as the one we will try to retrieve.
            //
            EditorWithTextAndDropDownUIElementBase combo = null;

            // return the element if of the proper type
            if (previousElement != null)
            {
				// When using inherited editors, the embeddable element type will derive from the Editor that it overrides. And we would like that embeddable element
				// type to be used even if this editor asks for EditorWithCombo(derived) element.
                if (previousElement.GetType().IsSubclassOf( this.GetEmbeddableElementType())
						|| previousElement.GetType() == this.GetEmbeddableElementType() )
                {
                    // An element of a derived type also qualifies, so a subclass editor's element
                    // can be reused.
                    combo = previousElement as EditorWithTextAndDropDownUIElementBase;
                }
            }

            // The element currently being edited is always reused, whatever its parent.
            if (previousElement != null && this.ElementBeingEdited == previousElement)
            {
                // make sure the element knows about the current values
                previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                return previousElement;
            }
            else if (combo != null && combo.Parent == parentElement && previousElement.GetType() == this.GetEmbeddableElementType())
            {
                previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                return previousElement;
            }

            return CreateEmbeddableUIElement(parentElement, owner, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
        }
        #endregion // GetEmbeddableElement

        #region InitControlToDropValue

        /// <summary>
        /// Called right before a drop down (selector) gets shown. Use this method to initialize 
        /// the selector before it gets shown.
        /// </summary>
        protected virtual void InitControlToDropValue()
        {
        }
        #endregion // InitControlToDropValue

        #region Methods

        #region CloseUpEventHandler

        private EventHandler CloseUpEventHandler
        {
            get
            {
                if (this.closeUpEventHandler == null)
                {
                    // Cached so every drop down passes the same delegate instance to
                    // DropDownManager.
                    this.closeUpEventHandler = new EventHandler(this.DropDown_CloseUp);
                }

                return this.closeUpEventHandler;
            }
        }
        #endregion // CloseUpEventHandler

        #region ToggleDropDownStateByKeyboard

        private void ToggleDropDownStateByKeyboard()
        {
            // This is called when a key has been pressed that should 
            // either open or close the drop down.
            //
            if ( this.IsDroppedDown )
            {
                this.CloseUp();
            }
            else
            {

                // Opening requires an element being edited; closing does not.
                if ( null != this.ElementBeingEdited )
                {
                    this.DropDown();
                }
            }

        }
        #endregion // ToggleDropDownStateByKeyboard

        #region DropDown_CloseUp

        private void DropDown_CloseUp(object sender, EventArgs e)
        {
            this.CloseUp();
        }
        #endregion // DropDown_CloseUp

        #region DoDropDown

        /// <summary>
        /// Actually drops down the control to drop.
        /// </summary>
        /// <returns>True if the drop down was actually shown.</returns>
        protected override bool DoDropDown( )
        {
            EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
            object ownerContext = this.ElementBeingEdited.OwnerContext;

            // A disabled or read-only owner returns false before the button is touched.
            if ( !owner.IsEnabled( ownerContext ) || owner.IsReadOnly(ownerContext) )
                return false;

            EditorWithTextBaseDropDownButtonUIElement dropDownButton = this.ElementBeingEdited.GetDescendant(typeof(EditorWithTextBaseDropDownButtonUIElement)) as EditorWithTextBaseDropDownButtonUIElement;
            if (dropDownButton != null)
            {
                // The button is shown pressed while the drop down opens. It returns to Normal
                // below, or to MouseOver if not editing.
                dropDownButton.Pushed = true;
                dropDownButton.ButtonState = UIElementButtonState.MouseDownAndOver;
            }

            if (!this.IsInEditMode)
            {
                if (dropDownButton != null)
                {
                    dropDownButton.ButtonState = UIElementButtonState.MouseOver;
                }
                return false;
            }

			// Stops the text box reporting a leave to its owner while focus moves into the drop
			// down. DoCloseUp turns this back off.
			this.TextBox.DisableOwnerOnLeaveNotification = true;
			
			// Get the boundary to use by computing the rect of the element being edited and converting the rect into screen coords.
		
            // Retrieve the drawing rect of the editor element
			Rectangle rect = this.ElementBeingEdited.DrawingRect;

            // Convert the drawing rect into screen coords.
            Point topLeftPoint = this.ElementBeingEdited.Control.PointToScreen( new Point( rect.Right, rect.Bottom ) );
			// The anchor is the bottom-right corner of the drawing rect, moved 2px down so the
			// list starts just below the editor.
			topLeftPoint.Y += 2;

			// We exclude the rectangle of the element being edited.
			// This way we won't drop the editor right over the element being edited.
			//
            Rectangle embeddableElementRect = this.ElementBeingEdited.DrawingRectInsideBorders;
            // Screen rect of the editor's inside area. The drop down is placed below it, never
            // over it.
            Rectangle excludeRect = this.ElementBeingEdited.Control.RectangleToScreen( embeddableElementRect );
			
			// Call InitControlToDropValue method before dropping down the drop down.
			// Otherwise we will not be providing implementing editor the most uptodate
			// value of the editor.
			//
			this.InitControlToDropValue( );

            Control ownerControl = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext);
            // Copied on every drop, so the list matches the owner's current right-to-left setting.
            this.ControlToDrop.RightToLeft = ownerControl.RightToLeft;

			// Use the generic method that drops down a control, taking into account 
			// the exclude rect so the drop down is not shown over the editor element.
			//
			DropDownManager.DropDown( this.ElementBeingEdited.Control, this.ControlToDrop, this.TextBox, this.CloseUpEventHandler, excludeRect, this.ControlToDrop.Size, topLeftPoint, true, true, true, false, DropDownPosition.BelowExclusionRect );

			// Select all the text, so if user types some thing, it would replace
			// selection with the text they typed in.
			//
			this.TextBox.SelectAll( );

            if (dropDownButton != null)
            {
                dropDownButton.ButtonState = UIElementButtonState.Normal;
            }
			
			// Mark the row for redraw.
			this.ElementBeingEdited.DirtyChildElements(true);

			return true;
        }
        #endregion // DoDropDown

        #region DoCloseUp

        /// <summary>
        /// Actually closes the DropDown.
        /// </summary>
        protected override void DoCloseUp()
        {
			// Starts true. If looking up the forms throws, the catch leaves it true and focus may
			// still be restored.
			bool hasFocused = true;
			try
			{
				Form activeForm	= Utilities.ActiveForm;
				Form controlForm = UltraControlBase.GetParentForm( this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext ) );
				if ( null == controlForm || controlForm != activeForm )
				{
					// Focus is not moved back when the owner's form is not the active form.
					hasFocused = false;
				}
			}					
			catch { }

			if ( hasFocused && this.SetFocusToEditControlOnCloseUp )
			{
				Form form = UltraControlBase.GetParentForm( this.TextBox );
				// Focus returns only if the text box's own form is active, and it goes through
				// validation.
				if ( form != null && Utilities.ActiveForm == form )
					this.TextBox.SetFocusWithValidation();
			}

			// The drop down closes before any value is committed. The committed value is then read
			// from the control that was dropped.
			DropDownManager.CloseDropDown( this.ElementBeingEdited.Control );

            if ( this.ShouldCommitControlToDropValue )
            {
			    // The dropped control's value is stored and ValueChanged is raised only when the
			    // subclass asks for a commit. Otherwise the editor value stays as it was.
			    this.SetEditorValueInternal( this.ControlToDropValue );
			    this.RaiseValueChangedEvent();
            }

			this.TextBox.SelectAll( );
			
			// Pairs with the flag set in DoDropDown. From here a leave closes the drop down again.
			this.TextBox.DisableOwnerOnLeaveNotification = false;

            if (null != this.ElementBeingEdited)
            {
                EditorWithTextBaseDropDownButtonUIElement dropDownButton = this.ElementBeingEdited.GetDescendant(typeof(EditorWithTextBaseDropDownButtonUIElement)) as EditorWithTextBaseDropDownButtonUIElement;
                if (dropDownButton != null)
                {
                    // Reverses the Pushed state set in DoDropDown and repaints the button.
                    dropDownButton.Pushed = false;
                    dropDownButton.Invalidate();
                }
            }
        }
        #endregion // DoCloseUp

        #region OnBeforeDropDown

        /// <summary>
        /// Method invoked before the drop down gets displayed.
        /// </summary>
        protected override void OnBeforeDropDown(ref bool cancel )
        {      
            // Call the base class' version of this method to fire the BeforeDropdown event.
            //
            base.OnBeforeDropDown( ref cancel );
        }
        #endregion // OnBeforeDropDown

        #region OnEmbeddableTextBoxListenerKeyDown
        
        /// <summary>
        /// Method invoked when a key is pressed.
        /// </summary>
        protected virtual void OnEmbeddableTextBoxListenerKeyDown( KeyEventArgs e )
        {            
            // Alt is tested as a modifier bit in KeyData, so Alt+Down and Alt+Up toggle even with
            // other modifiers held.
            bool isAltKeyPressed = ( (int)e.KeyData & (int)Keys.Alt ) == (int)Keys.Alt;
            bool shouldToggleDropDownState = false;
            if ( isAltKeyPressed )
            {
                shouldToggleDropDownState = e.KeyCode == Keys.Down || e.KeyCode == Keys.Up;
            }
            else
            {
                // Equality with KeyData means F4 and Escape count only with no modifiers. Escape
                // closes an open list and never opens one.
                shouldToggleDropDownState = e.KeyData == Keys.F4 || ( e.KeyData == Keys.Escape && this.IsDroppedDown );
            }
           
            if (shouldToggleDropDownState)
            {
                if (!this.IsDroppedDown)
                {    
                    this.ToggleDropDownStateByKeyboard();
                }
                else
                {
                    this.ToggleDropDownStateByKeyboard();
                }

                // Marked handled so the owner does not also act on the key.
                e.Handled = true;
            }

            // Mark the row for redraw.
			this.ElementBeingEdited.DirtyChildElements(true);
        }
        #endregion // OnEmbeddableTextBoxListenerKeyDown

        #region OnAfterDropDown 

        /// <summary>
        /// Called after a drop down has been displayed.
        /// </summary>
        protected override void OnAfterDropDown()
        {
            base.OnAfterDropDown();
        }
        #endregion // OnAfterDropDown	
    
        #region OnAfterCloseUp

        /// <summary>
        /// Called after a drop down has been closed.
        /// </summary>
        protected override void OnAfterCloseUp()
        {
            base.OnAfterCloseUp();

            if ( null != this.ElementBeingEdited )
            {
                // After a close, the children are dirtied without the recursive flag used
                // elsewhere in this class.
                this.ElementBeingEdited.DirtyChildElements( );
            }


        }
        #endregion // OnAfterCloseUp

        #region StaticResolveRemainingDefaults

        /// <summary>
        /// Only properties that are requested and not yet set get a default. requestedProps is
        /// taken by value, so the caller's flags do not change.
        /// </summary>
        internal static void ResolveRemainingDefaults( ref AppearanceData appearance, AppearancePropFlags requestedProps  )
		{
			// Now check all of the individual properties that the method resolves and resolve 
			// each of the remaining properties to its default.
			//
            if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = SystemColors.Window;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }
			}


            if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                {
                    appearance.BackColor2 = SystemColors.Window;
                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }
            }

            if ((requestedProps & AppearancePropFlags.BackColorDisabled) != 0)
			{
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
                {
                    appearance.BackColorDisabled = SystemColors.Window;
                    requestedProps &= ~AppearancePropFlags.BackColorDisabled;
                }
			}

            if ((requestedProps & AppearancePropFlags.BackColorDisabled2) != 0)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled2))
                {
                    appearance.BackColorDisabled2 = SystemColors.Window;
                    requestedProps &= ~AppearancePropFlags.BackColorDisabled2;
                }
            }
			
            if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    appearance.ForeColor = SystemColors.ControlText;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }
			}

            if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0)
			{
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
                {
                    // Disabled text uses the inactive caption text colour; enabled text uses
                    // ControlText.
                    appearance.ForeColorDisabled = SystemColors.InactiveCaptionText;
                    requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
                }
			}

            if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
			{
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    appearance.BorderColor = SystemColors.WindowText;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
			}

            if ((requestedProps & AppearancePropFlags.TextHAlign) != 0)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
                {
                    appearance.TextHAlign = HAlign.Left;
                    requestedProps &= ~AppearancePropFlags.TextHAlign;
                }
            }

            if ((requestedProps & AppearancePropFlags.TextVAlign) != 0)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
                {
                    appearance.TextVAlign = VAlign.Middle;
                    requestedProps &= ~AppearancePropFlags.TextVAlign;
                }
            }

            if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
                {
                    appearance.ImageHAlign = HAlign.Left;
                    requestedProps &= ~AppearancePropFlags.ImageHAlign;
                }
            }

            if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
                {
                    appearance.ImageVAlign = VAlign.Middle;
                    requestedProps &= ~AppearancePropFlags.ImageVAlign;
                }
            }
		}
        #endregion // StaticResolveRemainingDefaults

        #region ApplyDefaultButtonAppearance

        /// <summary>
        /// requestedProps is taken by ref. Each default applied clears its bit, so the caller sees
        /// only the properties still unresolved.
        /// </summary>
        internal static void ApplyDefaultButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Now apply the buttons look defaults to the requested properties that
			// haven't been resolved.
			//
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// Buttons default to control colours rather than the window colours used for the
				// text area.
				appData.BackColor = SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = SystemColors.WindowText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColorDisabled ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appData.BackColorDisabled = SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColorDisabled ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appData.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
			}
        }
        #endregion // ApplyDefaultButtonAppearance

        #endregion // Methods

        #region Properties

        #region ButtonAlignment

		private ButtonAlignment buttonAlignment;

		/// <summary>
		/// Provides control over how the button is aligned within the cell.
		/// </summary>
		/// <remarks>
		/// <para class="body"><p class="body">The parent cell's height and width determines the size and shape of the button. The button's height is equal to the height of the cell's area and its width is equal to the width of the cell's area. By default, the button is right aligned within the available space. In the left-to-right mode, you can use this property to left-align it. This may be useful if the cell is the first cell in the row.</p></para>
		/// </remarks>
		public ButtonAlignment ButtonAlignment
		{
			get
			{
				return this.buttonAlignment;
			}

			set
			{
				// Children are dirtied only on a real change, so the button moves to its new side.
				if ( this.buttonAlignment != value )
				{
					this.buttonAlignment = value;

					EmbeddableUIElementBase elem = this.ElementBeingEdited;
					if ( null != elem )
						elem.DirtyChildElements( true );
				}
			}
		}
        #endregion ButtonAlignment

		#region IncludeDropDownButton

		private bool includeDropDownButton = true;

		/// <summary>
		/// Indicates whether the editor or cell should display a drop down button or any other button to trigger the opening of the drop down. Default is true.
		/// </summary>
		public bool IncludeDropDownButton
		{
			get
			{
				return this.includeDropDownButton;
			}
			set
			{
				// Nothing is redrawn here. The new value shows at the next layout.
				this.includeDropDownButton = value;
			}
		}

		#endregion // IncludeDropDownButton

		#region SetFocusToEditControlOnCloseUp

		/// <summary>
		/// Indicates if the editor associated with an editor should receive focus when closing up the drop down.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool SetFocusToEditControlOnCloseUp
		{
			get
			{
				return this.setFocusToEditControlOnCloseUp;
			}
			set
			{
				if ( this.setFocusToEditControlOnCloseUp != value )
				{
					this.setFocusToEditControlOnCloseUp = value;
				}
			}
        }
        #endregion // SetFocusToEditControlOnCloseUp

        #endregion // Properties

        #region InitializeFrom (overridden)

        /// <summary>
		/// Initializes this instance of EmbeddableEditorBase class from another instance.
        /// </summary>
        /// <param name="source">An instance of EmbeddableEditorBase class to be used to initialize this object.</param>
		protected override void InitializeFrom( EmbeddableEditorBase source )
        {
            base.InitializeFrom( source );

			EditorWithTextAndDropDownBase srcEditor = source as EditorWithTextAndDropDownBase;
			if ( null == srcEditor )
				return;

			// Only buttonAlignment is copied from the source. IncludeDropDownButton and
			// SetFocusToEditControlOnCloseUp keep their values.
			this.buttonAlignment = srcEditor.buttonAlignment;
        }
        #endregion // InitializeFrom (overridden)

        #region CreateAccessibilityInstance

		/// <summary>
		/// For supporting the accessibility feature.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		override public System.Windows.Forms.AccessibleObject CreateAccessibilityInstance( System.Windows.Forms.AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			EditorWithTextAccessibleObject accessibleObject = new EditorWithTextAndDropDownAccessibleObject( parent, this, owner, ownerContext );

			return accessibleObject.AccessibleObject;
		}

		/// <summary>
		/// for supporting accessibility
		/// </summary>
		protected class EditorWithTextAndDropDownAccessibleObject : EditorWithText.EditorWithTextAccessibleObject
		{
			private EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject dropdownButton;

			public EditorWithTextAndDropDownAccessibleObject( System.Windows.Forms.AccessibleObject parent, EditorWithTextAndDropDownBase editor, EmbeddableEditorOwnerBase owner, object ownerContext )
				: base( parent, editor, owner, ownerContext )
			{}

			#region Role
			override public System.Windows.Forms.AccessibleRole Role
			{
				get 
				{
					// Reported as a combo box because the editor pairs text with a drop-down
					// button.
					return System.Windows.Forms.AccessibleRole.ComboBox;
				}
			}
			#endregion //Role

			#region DropDownButton

			/// <summary>
			/// For supporting accessibility
			/// </summary>
			private System.Windows.Forms.AccessibleObject DropDownButton
			{
				get
				{
					if (null == dropdownButton)
						dropdownButton = new EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject(this);
					return dropdownButton.AccessibleObject;
				}
			}  
			#endregion //DropDownButton

			#region GetChild

			override public System.Windows.Forms.AccessibleObject GetChild(int index)
			{
				// With left alignment the button is child 0 and the base children shift up by one.
				// Otherwise the button comes last. Example with 2 base children: left gives 0 =
				// button, 1 and 2 = base 0 and 1; right gives 2 = button.
				bool fShowButtonFirst = ((EditorWithTextAndDropDownBase)this.Editor).ButtonAlignment == Infragistics.Win.ButtonAlignment.Left;
				if (fShowButtonFirst && index == 0)
					return this.DropDownButton;
				else if (fShowButtonFirst)
					index--;

				int childCount = base.GetChildCount();
				if (index == childCount && !fShowButtonFirst)
					return this.DropDownButton;
				else	
					return base.GetChild(index);
			}
			#endregion //GetChild

			#region GetChildCount

			override public int GetChildCount()
			{
				// One extra child for the drop-down button, which is always counted.
				return 
					base.GetChildCount() + 1;
			}
			#endregion //GetChildCount

			#region GetChildUIElement

			protected 
				internal override UIElement GetChildUIElement(AccessibleObjectWrapper child)
			{
				// Only the cached button object maps to the button element. It exists once
				// DropDownButton has been read.
				if (null != dropdownButton && dropdownButton == child)
				{
					UIElement uiElement = this.UIElement;
					if (null != uiElement)
						return  uiElement.GetDescendant(typeof(EditorWithTextBaseDropDownButtonUIElement));
					else
						return null;
				}
				return base.GetChildUIElement (child);
			}
			#endregion //GetChildUIElement

		}

		#endregion // CreateAccessibilityInstance

        #region IsDestinationValueValid

        /// <summary>
		/// Overridden. Returns if the values returned from any of the events are valid or not.
		/// </summary>
		/// <param name="direction">Direction of conversion</param>
		/// <param name="destinationVal">The value whose validity is to be determined (Could be a display string or an actual value)</param>
		/// <param name="owner">Owner of the embeddable editor element</param>
		/// <param name="ownerContext">Context of the embeddable editor element</param>
		/// <param name="message">Error message to be returned (Out Parameter)</param>
		/// <returns>True if the values returned are valid. False otherwise.</returns>
		protected override bool IsDestinationValueValid( ConversionDirection direction, object destinationVal, EmbeddableEditorOwnerBase owner, object ownerContext, out string message )
		{
			message = string.Empty;

			// For EditorToOwner, null is valid only when the owner allows nulls. Any non-null
			// value is accepted. Other directions use the base check.
			if ( direction == ConversionDirection.EditorToOwner )
			{
				// Empty text should be valid if the null values are allowed (nullable is true).
				// 
				if ( null == destinationVal )
				{
					EmbeddableUIElementBase currentElem = this.ElementBeingEdited;
					return currentElem.Owner.IsNullable( currentElem.OwnerContext );
				}

				return true;
			}

			return base.IsDestinationValueValid( direction, destinationVal, owner, ownerContext, out message );
		}
        #endregion // IsDestinationValueValid
    }
}
