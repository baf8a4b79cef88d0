using System;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;

using Infragistics.Win;

namespace Infragistics.Win
{
    /// <summary>
	/// <see cref="DateTimeEditorUIElement"/> is used to manage a single DateTime editor rendered in an ultragrid cell.
	/// </summary>
    public class DateTimeEditorUIElement : EmbeddableUIElementBase, ISupportsActiveBorders
    {

        private bool mouseOver = false;
        private EmbeddableMouseDownEventHandler editorWithMaskMouseDownHandler = null;
        internal const int interElementPadding = 1;

        private bool inPositionChildElements = false;

        /// <summary>
        /// Constructs a new <see cref="DateTimeEditorUIElement"/> object
        /// </summary>
        /// <param name="parentElement">Parent of this element</param>
        /// <param name="owner">object that this element is displaying</param>
        /// <param name="editor">Editor object</param>
        /// <param name="ownerContext">Context the editor will be painted in</param>
        /// <param name="includeEditElements">If true the spin buttons and drop down button will be added and if false they will not</param>
        /// <param name="reserveSpaceForEditElements">If true the space for spin buttons and drop down button will be reserved even if includeEditElements is false and if false they will not</param>
        /// <param name="drawOuterBorders">If true outer borders will be drawn and if false they will not</param>
        /// <param name="isToolTip">Specifies whether this editor is used for tooltip rendering.</param>
        public DateTimeEditorUIElement(UIElement parentElement,
            EmbeddableEditorOwnerBase owner,
            EmbeddableEditorBase editor,
            object ownerContext,
            bool includeEditElements,
            bool reserveSpaceForEditElements,
            bool drawOuterBorders,
            bool isToolTip) :
            base(parentElement,
                 owner,
                 editor,
                 ownerContext,
                 includeEditElements,
                 reserveSpaceForEditElements,
                 drawOuterBorders, 
                 isToolTip)
        {
        }

        #region InitAppearance

        /// <summary>
        /// Initializes the element's appearance
        /// </summary>
        /// <param name="appearance">Appearance to initialize</param>
        /// <param name="requestedPropFlags">Current unresolved properties</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
        {

            if (this.IsToolTip)
            {

                EmbeddableEditorBase.ApplyToolTipAppearance(ref appearance, ref requestedPropFlags, this);
            }

			// Resolve error indicator appearance/cursor, if any. This should
			// be done before the non error meeditor/column/grid resolution
			// below so the error appearance/cursor will take precedence
			//
			ValidatorManager.MergeErrorAppearance( this, ref appearance, ref requestedPropFlags );


			// Null text, if set, takes precedence over all other appearances
			// but not over the error appearance.
			//
			if ( !this.IsInEditMode )
			{
				// check to see if there is null text
				//
				string nullText = string.Empty;

				if ( this.Owner.GetNullText( this.OwnerContext, out nullText ) &&
					nullText != null &&
					nullText.Length > 0 )
				{
					// there is null text - now check to see if the value is currently null
					//
					object valueToDisplay = this.Owner.GetValue( this.OwnerContext );

					if ( valueToDisplay == null ||
						valueToDisplay == DBNull.Value )
					{	
						// the value is null so apply the null text appearance
						//
						this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedPropFlags, EmbeddableEditorArea.NullText, this.IsHotTracking );
					}
				}
			}

            this.Owner.ResolveAppearance(this.OwnerContext,
                ref appearance, ref requestedPropFlags, IsHotTracking);

			EmbeddableEditorBase.MergeDisplayStyleAppearance(this.DisplayStyle, ref appearance, ref requestedPropFlags, this);	 
            EmbeddableEditorBase.MergeThemedEditAreaAppearance(this, ref appearance, ref requestedPropFlags);
		}

		#endregion InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Called when chidren need to be positioned.
        /// </summary>
        protected override void PositionChildElements()
        {
            try
            {
                // Set for the whole layout pass so OnBeforeDraw does not dirty the children again
                // while they are being positioned; the finally block resets it even if layout
                // throws.
                inPositionChildElements = true;

                // The old collection is captured and the field cleared so that existing children
                // can be pulled out and reused by ExtractExistingElement; anything not re-added
                // below is dropped from the element.
                UIElementsCollection childElements = this.childElementsCollection;

                // This cast is not null-checked here, so the method assumes the editor is always a
                // DateTimeEditor; a different editor type would throw at the spin button update
                // below.
                DateTimeEditor editor = this.Editor as DateTimeEditor;

                EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;
                
                if (null != this.childElementsCollection)
                    this.childElementsCollection = null;

                // We need to ensure that the spin buttons are synchronized with the mask spin button options.
                // 
                editor.UpdateEditorWithMaskSpinButtonDisplayStyle(this);

                // Reuses the masked text element from the previous layout when one exists, so its
                // state survives repositioning instead of being rebuilt on every pass.
                EditorWithMaskEmbeddableUIElement editorWithMaskElement = UIElement.ExtractExistingElement(childElements, typeof(Infragistics.Win.EditorWithMaskEmbeddableUIElement), true) as EditorWithMaskEmbeddableUIElement;

                // create one if we need to
                //
                if (editorWithMaskElement == null)
                {
                    editorWithMaskElement = new Infragistics.Win.EditorWithMaskEmbeddableUIElement(
                        this,
                        this.Owner,
                        this.Editor,
                        this.OwnerContext,
                        this.IncludeEditElements,
                        this.ReserveSpaceForEditElements,
                        this.DrawOuterBorders,
                        this.IsToolTip);
                }
                else
                {
                    // Unhook any click handlers before adding this element
                    // since we don't allow selection of the text area seperately
                    //
                    editorWithMaskElement.MouseDown -= this.editorWithMaskMouseDownHandler;

                    // call initialize to update the various member variables
                    editorWithMaskElement.Initialize(this.Owner,
                        this.Editor,
                        this.OwnerContext,
                        this.IncludeEditElements,
                        this.ReserveSpaceForEditElements,
                        this.DrawOuterBorders,
                        this.IsToolTip);

                    // Hook up the click handler after adding this element
                    //
                    this.editorWithMaskMouseDownHandler = new EmbeddableMouseDownEventHandler(OnEditorWithMaskMouseDown);

                    // The handler is only hooked on the reuse path; a newly created masked element
                    // gets no MouseDown subscription on the pass that creates it, only on later
                    // passes that reuse it.
                    editorWithMaskElement.MouseDown += this.editorWithMaskMouseDownHandler;
                }

                // GetBorderOffset gives the border on one side, so the thickness here covers both
                // sides; for example an offset of 2 gives 4, and the button below is inset by 4 /
                // 2 = 2 on each edge.
                int borderThickness = Infragistics.Win.UltraWinEditors.Utilities.GetBorderOffset( displayStyle ) * 2;

                // Drop down button
                //
                int dropDownBtnWidth = 0;
                Rectangle rect = this.Rect;
                Rectangle clientRect = this.ClientRect;
                if (this.IncludeEditElements && this.ShouldDisplayDropDownButton)
                {								
                    DateTimeEditorDropDownButtonUIElement ddButton =
                        (DateTimeEditorDropDownButtonUIElement)UIElement.ExtractExistingElement(childElements, typeof(Infragistics.Win.DateTimeEditorDropDownButtonUIElement), true);
                    if (null == ddButton)
                        ddButton = new DateTimeEditorDropDownButtonUIElement(this);

                    dropDownBtnWidth = ddButton.ButtonWidth;

                    if (displayStyle == EmbeddableElementDisplayStyle.Standard)
                    {
                        // With Standard style the button is placed inside ClientRect, which
                        // already excludes the borders; for example a client right of 120 and a
                        // button width of 17 put the button at x = 103.
                        int ddBtnRight = clientRect.Right - dropDownBtnWidth;

                        if (editor.DropDownButtonAlignment == ButtonAlignment.Left)
                            ddBtnRight = clientRect.Left;

                        ddButton.Rect = new Rectangle(
                            ddBtnRight,
                            clientRect.Top,
                            dropDownBtnWidth,
                            clientRect.Height);
                    }
                    else
                    {
                        // Non-standard styles place the button against the outer Rect, inset by
                        // half the two-sided border thickness, so the button sits inside the
                        // border line.
                        int ddBtnRight = rect.Right - dropDownBtnWidth - borderThickness / 2;

                        if (editor.DropDownButtonAlignment == ButtonAlignment.Left)
                            ddBtnRight = rect.Left + borderThickness / 2;

                        ddButton.Rect = new Rectangle(
                            ddBtnRight,
                            rect.Top + borderThickness / 2,
                            dropDownBtnWidth,
                            rect.Height - (borderThickness / 2) * 2);
                    }

                    this.ChildElements.Add(ddButton);
                }

                // The masked area gives up the drop-down button width whenever the button is shown
                // or space is reserved for edit elements; when only reservation applies,
                // dropDownBtnWidth is still 0 here, so nothing is actually reserved.
                int spinButtonWidth = 0;
                if ((this.IncludeEditElements && this.ShouldDisplayDropDownButton) ||
                    (this.ReserveSpaceForEditElements))
                    spinButtonWidth = dropDownBtnWidth;

                int spinButtonLeft = 0;
                // Both branches leave spinButtonLeft at 0, so the masked area is never offset for
                // left-aligned spin buttons.
                if (this.IsToolTip || this.ShouldDisplaySpinButtons && editor.SpinButtonAlignment == ButtonAlignment.Left)
                    spinButtonLeft = 0;

                // offset the hotrack element's bounding rect slightly
                //
                switch (displayStyle)
                {
                    case EmbeddableElementDisplayStyle.Office2000:
                        borderThickness = 2;
                        break;
                    case EmbeddableElementDisplayStyle.OfficeXP:
                    case EmbeddableElementDisplayStyle.Office2003:
                    case EmbeddableElementDisplayStyle.VisualStudio2005:
                    case EmbeddableElementDisplayStyle.Office2007:
                    case EmbeddableElementDisplayStyle.WindowsVista:
                    case EmbeddableElementDisplayStyle.ScenicRibbon:
                    case EmbeddableElementDisplayStyle.Office2010:
                    case EmbeddableElementDisplayStyle.Office2013:

                        borderThickness = 1;
                        break;
                    default:
                        borderThickness = 0;
                        break;
                }

                // Tooltip rendering draws no hot-track border, so the masked area fills the full
                // height and width.
                if (this.IsToolTip)
                    borderThickness = 0;

                int editorWithMaskLeft = clientRect.Left + spinButtonLeft;

                // position element
                //
                if (displayStyle == EmbeddableElementDisplayStyle.Standard)
                {
                    if (editor.DropDownButtonAlignment == ButtonAlignment.Left)
                        editorWithMaskLeft += spinButtonWidth;

                    // The width subtracts the button width and a one-sided border; for example a
                    // client width of 100, a button width of 17 and Office2000 style (2) give 100
                    // - 17 - 2 = 81.
                    editorWithMaskElement.Rect = new Rectangle(
                        editorWithMaskLeft,
                        clientRect.Top,
                        clientRect.Width - (spinButtonWidth + spinButtonLeft) - borderThickness,
                        clientRect.Height);
                }
                else
                {
                    if (editor.DropDownButtonAlignment == ButtonAlignment.Left)
                        editorWithMaskLeft += spinButtonWidth;

                    // add on border thickness
                    //
                    editorWithMaskElement.Rect = new Rectangle(
                        editorWithMaskLeft,
                        rect.Top + borderThickness,
                        rect.Width - spinButtonWidth - borderThickness * 2,
                        rect.Height - borderThickness * 2);
                }

                this.ChildElements.Add(editorWithMaskElement);
            }
            finally
            {
                this.inPositionChildElements = false;
            }
        }

		#endregion PositionChildElements

		#region ShouldDisplayDropDownButton

		/// <summary>
		/// Decides drop-down button visibility from the editor's display style; OnMouseEnter mode
		/// also shows the button at design time and while editing so it does not vanish while in
		/// use.
		/// </summary>
		internal bool ShouldDisplayDropDownButton 
		{
			get	
			{
				DateTimeEditor editor = this.Editor as DateTimeEditor;

				if ( editor == null )
					return false;

				switch (editor.DropDownButtonDisplayStyle)
				{
					case ButtonDisplayStyle.Always:
						return true;
					case ButtonDisplayStyle.Never:
						return false;
					case ButtonDisplayStyle.OnMouseEnter:
						if (this.Owner.DesignMode || editor.IsInEditMode)
							return true;
					
						return this.IsMouseOver;
					case ButtonDisplayStyle.OnFocus:
						return this.Owner.DesignMode || editor.IsInEditMode;
				}

				// we should never get here
				//
				Debug.Fail("ShouldDisplayDropDownButton - Unexpected DropDownButtonDisplayStyle.");
				return false;
			}
		}

		#endregion ShouldDisplayDropDownButton

		#region ShouldDisplaySpinButtons

		/// <summary>
		/// Same rules as the drop-down button, but driven by the editor's spin button display
		/// style.
		/// </summary>
		internal bool ShouldDisplaySpinButtons 
		{
			get	
			{
				DateTimeEditor editor = this.Editor as DateTimeEditor;

				if ( editor == null )
					return false;

				switch ( editor.GetSpinButtonDisplayStyle( ) )
				{
					case ButtonDisplayStyle.Always:
						return true;
					case ButtonDisplayStyle.Never:
						return false;
					case ButtonDisplayStyle.OnMouseEnter:
						if (this.Owner.DesignMode || editor.IsInEditMode)
							return true;
					
						return this.IsMouseOver;
					case ButtonDisplayStyle.OnFocus:
						return this.Owner.DesignMode || editor.IsInEditMode;
				}

				// we should never get here
				//
				Debug.Fail("ShouldDisplaySpinButtons - Unexpected DropDownButtonDisplayStyle.");
				return false;
			}
		}

		#endregion ShouldDisplaySpinButtons

        /// <summary>
        /// Called just before the element is drawn but after PositionChildElements is called.
        /// </summary>
        protected override void OnBeforeDraw( )
        {
            // Outside of layout, forcing a re-layout before every draw keeps the
            // mouse-over-dependent buttons in step with the current state; inside layout this
            // would recurse.
            if ( !this.inPositionChildElements )
				this.DirtyChildElements( false );

            base.OnBeforeDraw( );
        }
		
		#region OnEditorWithMaskMouseDown

		/// <summary>
		/// Hooked to the masked child so a left click on the text area enters edit mode on this
		/// parent element, because the text area is not selectable separately.
		/// </summary>
		private void OnEditorWithMaskMouseDown( object sender, EmbeddableMouseDownEventArgs e )
        {
            // only process the left button.
            //
            if ( e.MouseArgs.Button != MouseButtons.Left )
                return;

            DateTimeEditor editor = this.Editor as DateTimeEditor;

            // enter edit mode
            if ( !editor.IsInEditMode )
                editor.EnterEditMode( this );

        }

		#endregion OnEditorWithMaskMouseDown

        #region ISupportsActiveBorders Interface Implementation

        #region DisplayStyle ISupportsActiveBorders Implementation

        EmbeddableElementDisplayStyle ISupportsActiveBorders.DisplayStyle
        {
            get { return this.DisplayStyle; }
        }

        #endregion //DisplayStyle ISupportsActiveBorders Implementation

        #region IsMouseOver ISupportsActiveBorders Implementation

        bool ISupportsActiveBorders.IsMouseOver
        {
            get { return this.IsMouseOver; }
        }

        #endregion //IsMouseOver ISupportsActiveBorders Implementation

        #region BackColor ISupportsActiveBorders Implementation

        System.Drawing.Color ISupportsActiveBorders.BackColor
        {
            get { return this.GetBackColor(); }
        }

        #endregion //BackColor ISupportsActiveBorders Implementation

        #region ResolveButtonAppearance ISupportsActiveBorders Implementation

        /// <summary>
        /// Style resolution is split around the owner's resolution: the first StyleUtilities call
        /// applies one part of the style resolution order before the owner, the second applies the
        /// remaining part after it.
        /// </summary>
        void ISupportsActiveBorders.ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, UIRole role, RoleState roleState)
        {
            EmbeddableEditorOwnerBase owner = this.Owner;
            object ownerContext = this.OwnerContext;

            ResolutionOrderInfo order = StyleUtilities.GetResolutionOrder(owner, ownerContext);
			StyleUtilities.ResolveAppearance(true, order, role, ref appData, ref requestedProps, roleState);

			bool r = owner.ResolveAppearance(ownerContext, ref appData, ref requestedProps, EmbeddableEditorArea.Button, this.IsHotTracking);

			StyleUtilities.ResolveAppearance(false, order, role, ref appData, ref requestedProps, roleState);

			// When the owner resolved no button appearance, default button colors are applied so
			// the button is still drawn.
			if (!r)
			{
				DateTimeEditor.ApplyDefaultButtonAppearance(ref appData, ref requestedProps);	
			}
        }

        #endregion //ResolveButtonAppearance ISupportsActiveBorders Implementation

        #endregion //ISupportsActiveBorders Interface Implementation

        #region Private Properties

        internal EmbeddableElementDisplayStyle DisplayStyle
        {
            get
            {
                return this.Owner.GetDisplayStyle(this.OwnerContext);
            }
        }
        #endregion //Private Properties

        #region Internal Properties

        /// <summary>
        /// True if the mouse is over this element
        /// </summary>
        internal bool IsMouseOver
        {
            get
            {
                return this.mouseOver;
            }
        }

        /// <summary>
        /// Returns the background color of the element
        /// </summary>
        /// <returns>Background color</returns>
        internal System.Drawing.Color GetBackColor()
        {
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.BackColor;

			// Only the requested flag is resolved, so this call runs the full appearance chain
			// just to get one color.
			this.InitAppearance( ref appData, ref requestedProps );

            return appData.BackColor;
        }

        internal System.Drawing.Color GetForeColor()
        {
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.ForeColor;

			this.InitAppearance( ref appData, ref requestedProps );

            return appData.ForeColor;
        }		
		
        /// <summary>
        /// Rectangle in which the client should draw itself while ignoring the borders.
        /// </summary>
        internal Rectangle ClientRect
        {
            get
            {
                // Since the rectInsideBorders member variable accounts for direction, return
                // it right away if the display style is standard.
                //
                EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;
                // RectInsideBorders already accounts for the standard border and direction, so it
                // is returned without further adjustment.
                if (EmbeddableElementDisplayStyle.Standard == displayStyle)
                    return this.RectInsideBorders;

                Rectangle clientRect = this.Rect;

                if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP ||
                    displayStyle == EmbeddableElementDisplayStyle.Office2003 ||
                    displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 ||
                    displayStyle == EmbeddableElementDisplayStyle.Office2007 ||
                    displayStyle == EmbeddableElementDisplayStyle.WindowsVista ||
                    displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon ||
                    displayStyle == EmbeddableElementDisplayStyle.Office2010 ||
                    displayStyle == EmbeddableElementDisplayStyle.Office2013
               )
                {
                    // These flat styles draw a one-pixel border, so the client area shrinks by 1
                    // on every side; for example 100x20 becomes 98x18.
                    clientRect.Inflate(-1, -1);
                }
                else if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
                {
                    clientRect.Inflate(-2, -2);
                }

                return clientRect;
            }
        }

        #endregion //Internal Properties

        #region OnMouseEnter / OnMouseLeave

        /// <summary>
        /// Called when the mouse enters the element
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            // The flag is set before the base call and the re-layout so
            // ShouldDisplayDropDownButton sees the new hover state.
            this.mouseOver = true;

            // call base class first
            //
            base.OnMouseEnter();

            // We should suppress the dirtying to prevent spins caused due to flickering.
            // 
            if ( !this.Owner.SuppressEnterLeaveInvalidation( this.OwnerContext ) )
				this.DirtyChildElements( );
        }

        /// <summary>
        /// Called when the mouse leaves the element
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            this.mouseOver = false;

            // call base class first
            //
            base.OnMouseLeave();

            // We should suppress the dirtying to prevent spins caused due to flickering.
            // 
            if ( !this.Owner.SuppressEnterLeaveInvalidation( this.OwnerContext ) )
				this.DirtyChildElements( );
        }
    
        #endregion OnMouseEnter / OnMouseLeave

        #region BorderStyle
        
        /// <summary>
        /// The <see cref="Infragistics.Win.UIElementBorderStyle"/> that will be used as the base style for this element when drawing.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return EditorWithText.CalculateBorderStyle(this);
            }
            set
            {
                // do nothing. ignore attemps to set the border style from the base class
            }

        }
        #endregion BorderStyle
       
        #region OnMouseDown

        /// <summary>
        /// Called when a mouse down occurs on the element
        /// </summary>
        /// <param name="e">Mouse event args</param>
        /// <param name="adjustableArea">True if the border or other adjustable area was hit</param>
        /// <param name="captureMouseForElement">To be filled in if capture mouse is true</param>
        /// <returns>True to indicates that the element has started a modal loop.</returns>

        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // At design time the click is passed straight to the base class, with no event raised
            // and no attempt to enter edit mode.
            if ( null != this.Owner && this.Owner.DesignMode )
                return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// first check mouse down event on the object
			bool notifyUIElements  = false;

			EmbeddableMouseDownEventArgs mouseDownEventArgs = 
				new EmbeddableMouseDownEventArgs( this, false, e, false, false );

			// raise the event on this element as well as the editor control.
			this.RaiseMouseDownEvent( mouseDownEventArgs );

			bool eatMessage = mouseDownEventArgs.EatMessage;
			notifyUIElements = mouseDownEventArgs.NotifyParentElement;

			// only process the left button.
			//
			if ( e.Button == MouseButtons.Left )
			{
				DateTimeEditor editor = this.Editor as DateTimeEditor;

                // Edit mode is entered before the eat and notify flags are honoured, so even an
                // eaten left click can start editing when the owner allows it.
                if (!editor.IsInEditMode && this.Owner.EnterEditModeOnClick(this.OwnerContext))
					editor.EnterEditMode( this );
		
				// if we are not eating the message then notify all the
				// parent UIElements by calling the base class handling
				//
				if ( !eatMessage && notifyUIElements )
					return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

				// A left click handled here returns the eat flag instead of reaching the base
				// class unless a handler asked for the parent to be notified.
				return eatMessage;
			}
	
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
        }

		#endregion OnMouseDown

		#region Enabled

		/// <summary>
		/// Returns whether the owner enables this element.
		/// </summary>
		public override bool Enabled
		{
			get 
			{
				return this.Owner.IsEnabled(this.OwnerContext);
			}
			set 
			{
				base.Enabled = value;
			}
		}

		#endregion Enabled
		
		#region IsDataFullyVisible

		/// <summary>
		/// Returns whether the data of the masked edit area is fully visible.
		/// </summary>
		public override bool IsDataFullyVisible
		{
			get 
			{
				EditorWithMaskEmbeddableUIElement element = this.GetDescendant( typeof( EditorWithMaskEmbeddableUIElement ) )
					as EditorWithMaskEmbeddableUIElement;
				
				if (element == null)
					return false;

				return element.IsDataFullyVisible;
			}
		}
		#endregion IsDataFullyVisible

		#region DrawTheme

		/// <summary>
		/// Draws the background using XP Themes and returns false if we could not draw using themes in which case ordinary drawing will occur.
		/// </summary>
		/// <param name="drawParams">An instance of <see cref="UIElementDrawParams"/> providing information about how the background is to be drawn.</param>
		/// <returns>True if the painting was done using Xp Themes.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			UltraControlBase ultraControl = this.Control as UltraControlBase;
			if (ultraControl == null ||
				!ultraControl.UseOsThemesResolved)
				return false;

			// Themed drawing is used only for the Standard style with outer borders; every other
			// case falls back to ordinary drawing.
			if (this.DisplayStyle != EmbeddableElementDisplayStyle.Standard
				 || !this.DrawOuterBorders)
				return false;

			ThemedEdit.EditState editState = ThemedEdit.EditState.Normal;
			// Disabled is checked after read-only, so a control that is both disabled and
			// read-only is drawn as disabled.
			if (this.Owner.IsReadOnly(this.OwnerContext))
				editState = ThemedEdit.EditState.ReadOnly;

			if (!this.Owner.IsEnabled(this.OwnerContext))
				editState = ThemedEdit.EditState.Disabled;

			return XPThemes.Edit.DrawEditArea(editState, ref drawParams, this.Rect, drawParams.InvalidRect);
		}
		#endregion
    }

    /// <summary>
    /// <see cref="DateTimeEditorDropDownButtonUIElement"/> object
    /// </summary>
    public class DateTimeEditorDropDownButtonUIElement : EditorWithComboDropDownButtonUIElement
    {
        #region Private Vars
		/// <summary>
		/// Holds the parent editor element; the editor, owner and context are all read through it,
		/// so it must not be null.
		/// </summary>
		private EmbeddableUIElementBase editorElement;        
		#endregion //Private Vars

        #region Infrastructure

		/// <summary>
		/// Returns true if we should be painting the button left-aligned
		/// </summary>		
		protected override bool AlignedLeft
		{
			get
			{
				if (null != this.editorElement)
				{
					DateTimeEditor editor = this.editorElement.Editor as DateTimeEditor;
					if (editor != null)
						return editor.DropDownButtonAlignment == ButtonAlignment.Left;
				}

				return base.AlignedLeft;
			}
		}

        /// <summary>
        /// Constructor
        /// </summary>
        public DateTimeEditorDropDownButtonUIElement(EmbeddableUIElementBase parentElement)
            : base( parentElement)
        {
			this.editorElement = parentElement;
        }

        #endregion //Infrastructure

		#region OnMouseDown

		/// <summary>
		/// Called when a mouse down occurs on the element
		/// </summary>
		/// <param name="e">Mouse event args</param>
		/// <param name="adjustableArea">True if the border or other adjustable area was hit</param>
		/// <param name="captureMouseForElement">To be filled in if capture mouse is true</param>
		/// <returns>True to indicates that the element has started a modal loop.</returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			DateTimeEditor editor = this.editorElement.Editor as DateTimeEditor;

			// The mouse down event is raised before any edit mode handling, and its result is what
			// the left-button path returns to the caller.
			bool notifyParentUIElement = this.editorElement.RaiseMouseDownEvent( this, e, true );


			// only process the left button.
			//
			if ( e.Button == MouseButtons.Left )
			{
				if ( !editor.IsInEditMode &&
					this.editorElement.Owner.EnterEditModeOnClick( this.editorElement.OwnerContext ) )
				{
					// If entering edit mode fails, the button stops here and does not try to drop
					// down.
					editor.EnterEditMode( this.editorElement );

					// don't do anything if the editor doesn't get into edit mode
					if ( !editor.IsInEditMode )
						return notifyParentUIElement;
				}
				
				if ( editor.IsInEditMode )
				{
					// When this element is the one being edited but its control has lost focus,
					// edit mode is ended first; the check below then keeps the button from
					// dropping down for a stale edit.
					if ( this.editorElement == editor.ElementBeingEdited )
					{
						Control control = this.editorElement.Owner.GetControl(this.editorElement.OwnerContext);
			
						// if the cell's control doesn't have focus we need to exit edit mode
						//
						if ( control != null && 
							!control.ContainsFocus)
							editor.ExitEditMode( true, true );
					}

					if ( editor.IsInEditMode )
						editor.DropDown( );

					return notifyParentUIElement;
				}

				return notifyParentUIElement;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );		
		}
		#endregion OnMouseDown
    }

	/// <summary>
	/// DefaultableInteger
	/// </summary>
	[ System.ComponentModel.TypeConverter(typeof(Infragistics.Win.Design.DefaultableIntegerTypeConverter)) ]
	[ Serializable( ) ]
	public struct DefaultableInteger : System.IComparable, System.IFormattable, System.IConvertible
	{
		/// <summary>
		/// Together with hasValueBeenSet this lets 0 mean either an unset value or a real zero;
		/// both fields are zero in the default struct, which is the unset state.
		/// </summary>
		private int integerValue;
		private bool hasValueBeenSet;

		/// <summary>
		/// Constructor.
		/// </summary>
		public DefaultableInteger( int value )
		{
			this.hasValueBeenSet = true;
			this.integerValue = value;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public DefaultableInteger( DefaultableInteger value )
		{
			this.hasValueBeenSet = value.hasValueBeenSet;
			this.integerValue = value.integerValue;
		}

		/// <summary>
		/// Returns the default DefaultableInteger instance. The default instance is an instance whose IsDefault property returns true.
		/// </summary>
		public static DefaultableInteger Default
		{
			get
			{
				return new DefaultableInteger( );
			}
		}

		/// <summary>
		/// Indicates whether this instance is a default instance. Returns true if this instance is a default instance. Returns false otherwise.
		/// </summary>
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public bool IsDefault
		{
			get
			{
				return !hasValueBeenSet;
			}
		}

		/// <summary>
		/// Returns the underlying integer value.
		/// </summary>
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public int Value
		{
			get
			{
				return this.integerValue;
			}
		}

		#region CompareTo

		/// <summary>
		/// Compares the value of this instance with the specified object. Returns less than zero if this instance is less than the specified value, or specified value
		/// is greater than zero. Returns zero if this instance is equal to the specified value, returns greater than zero if this instance is greater than specified value.
		/// </summary>
		/// <param name="value">Value to compare to.</param>
		/// <returns>Less than zero if this instance is less than the specified value, or specified value is greater than zero. Returns zero if this instance is equal to
		/// the specified value, returns greater than zero if this instance is greater than specified value.</returns>
		public int CompareTo( object value )
		{
			if ( value is DefaultableInteger )
			{
				// An unset value sorts before any set value, whatever the integer values are.
				if ( this.hasValueBeenSet != ((DefaultableInteger)value).hasValueBeenSet )
				{
					if ( this.hasValueBeenSet )
						return 1;
					else
						return -1;
				}				
			
				return this.integerValue.CompareTo( ( (DefaultableInteger) value).integerValue ); 
			}

			// For non-DefaultableInteger arguments an unset value sorts first, and any value that
			// is not an int (including null) sorts after a set value.
			if ( !this.hasValueBeenSet )
				return -1;

			if ( !( value is int ) )
				return 1;
			
			return this.integerValue.CompareTo( (int)value );
		}

		#endregion // CompareTo

		#region FromInteger

		/// <summary>
		/// Creates an instance from the specified integer value.
		/// </summary>
		/// <param name="value">Integer to create an instance from.</param>
		/// <returns>A DefaultableInteger instance.</returns>
		public static DefaultableInteger FromInteger( int value )
		{
			return new DefaultableInteger( value );
		}

		#endregion // FromInteger

		#region Parse

		/// <summary>
		/// Converts the specified string to an integer and returns an instance of a DefaultableInteger.
		/// </summary>
		/// <param name="s">String to convert.</param>
		/// <returns>An instance of a DefaultableInteger.</returns>
		public static DefaultableInteger Parse( string s )
		{
			// A null or empty string yields the unset value instead of a parse error; other text
			// that int.Parse rejects still throws.
			if ( s == null || s.Length < 1 )
				return DefaultableInteger.Default;

			return new DefaultableInteger( int.Parse( s ) );
		}

		/// <summary>
		/// Converts the specified string to an integer and returns an instance of a DefaultableInteger.
		/// </summary>
		/// <param name="s">String to convert.</param>
		/// <param name="provider">An object that provides culture-specific formatting information.</param>
		/// <returns>An instance of a DefaultableInteger.</returns>
		public static DefaultableInteger Parse( string s, System.IFormatProvider provider	)
		{
			if ( s == null || s.Length < 1 )
				return DefaultableInteger.Default;

			return new DefaultableInteger( int.Parse( s, provider ) );
		}

		/// <summary>
		/// Converts the specified string to an integer and returns an instance of a DefaultableInteger.
		/// </summary>
		/// <param name="s">String to convert.</param>
		/// <param name="style">A bitwise combination of enumeration values that indicate the permitted format of s.</param>
		/// <param name="provider">An object that provides culture-specific formatting information.</param>
		/// <returns>An instance of a DefaultableInteger.</returns>
		public static DefaultableInteger Parse( string s, System.Globalization.NumberStyles style, System.IFormatProvider provider )
		{
			if ( s == null || s.Length < 1 )
				return DefaultableInteger.Default;

			return new DefaultableInteger( int.Parse( s, style, provider ) );
		}

		/// <summary>
		/// Converts the specified string to an integer and returns an instance of a DefaultableInteger.
		/// </summary>
		/// <param name="s">String to convert.</param>
		/// <param name="style">A bitwise combination of enumeration values that indicate the permitted format of s.</param>
		/// <returns>An instance of a DefaultableInteger.</returns>
		public static DefaultableInteger Parse( string s, System.Globalization.NumberStyles style )
		{
			if ( s == null || s.Length < 1 )
				return DefaultableInteger.Default;

			return new DefaultableInteger( int.Parse( s, style ) );
		}

		#endregion // Parse

		#region Equals

		/// <summary>
		/// Determines whether the specified Object is equal to the current instance, or an integer with the same value and state.
		/// </summary>
		/// <param name="obj">Object to compare with.</param>
		/// <returns>True of equal, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			if ( obj is DefaultableInteger )
			{
				if ( this.hasValueBeenSet != ((DefaultableInteger)obj).hasValueBeenSet )
					return false;
				
				return this.integerValue == ((DefaultableInteger)obj).integerValue;
			}

			// Compared with a plain int only the integer is checked, so an unset instance equals
			// the int 0 here, while == between two instances also compares the set flag.
			if ( !( obj is int ) )
				return false;
			
			return this.integerValue == (int)obj;
		}

		#endregion // Equals

		#region GetHashCode

		/// <summary>
		/// Returns the hashcode of the underlying integer value.
		/// </summary>
		/// <returns>A hash code for the current instance.</returns>
		public override int GetHashCode()
		{
			// Unset and set-to-zero hash alike; this is allowed because they only need differing
			// hashes when unequal is not required.
			return this.integerValue.GetHashCode( );
		}

		#endregion // GetHashCode

		#region ToString

		/// <summary>
		/// Converts the integer value of the current instance to its equivalent string representation. If this instance is a default instance, an 
		/// empty string is returned. 
		/// </summary>
		/// <returns>The string representation of the value of this instance.</returns>
		public override string ToString()
		{
			if ( this.IsDefault )
				return string.Empty;

			return this.integerValue.ToString( );
		}

		#endregion // ToString

		#region Operators

		#region operator == and !=

		/// <summary>
		/// Equality operator. Returns true if the underlying value of the instances are equal.
		/// </summary>
		/// <param name="x">First instance to compare</param>
		/// <param name="y">Second instance to compare</param>
		/// <returns>true if the underlying value of both instances are equal, false otherwise.</returns>
		public static bool operator ==( DefaultableInteger x, DefaultableInteger y )
		{
			return x.hasValueBeenSet == y.hasValueBeenSet && x.integerValue == y.integerValue; 
		}

		/// <summary>
		/// Inequality operator. Returns true if the underlying value of the instances are not equal.
		/// </summary>
		/// <param name="x">First instance to compare</param>
		/// <param name="y">Second instance to compare</param>
		/// <returns>true if the underlying value of both instances are not equal, false otherwise.</returns>
		public static bool operator !=( DefaultableInteger x, DefaultableInteger y )
		{
			return !(x == y);
		}

		#endregion // operator == and !=

		#region operator + (Addition)

		/// <summary>
		/// Binary addition operator. Adds the underlying integers of the two instances and then returns a new DefaultableInteger instance.
		/// </summary>
		/// <param name="a">First instance.</param>
		/// <param name="b">Second instance.</param>
		/// <returns>Returns a new instance that is the result of binary addition of given instances.</returns>
		public static DefaultableInteger operator +( DefaultableInteger a, DefaultableInteger b )
		{
			// The result is unset only when both operands are unset; mixing one unset operand
			// treats it as 0, for example unset + 5 gives a set 5.
			if ( a.IsDefault && b.IsDefault )
				return DefaultableInteger.Default;

			return new DefaultableInteger( a.integerValue + b.integerValue );
		}

		#endregion // operator + (Addition)

		#region operator - (Subtraction)

		/// <summary>
		/// Binary subtraction operator. Subtracts underlying integer of second instance from first, and then returns a new DefaultableInteger instance.
		/// </summary>
		/// <param name="a">First instance.</param>
		/// <param name="b">Second instance.</param>
		/// <returns>Returns a new instance that is the result of binary subtraction of given instances.</returns>
		public static DefaultableInteger operator -( DefaultableInteger a, DefaultableInteger b )
		{
			if ( a.IsDefault && b.IsDefault )
				return DefaultableInteger.Default;

			return new DefaultableInteger( a.integerValue - b.integerValue );
		}

		#endregion // operator - (Subtraction)

		#region operator * (Multiplication)

		/// <summary>
		/// Binary multiplication operator. Multiplies the underlying integers of the two instances and then returns a new DefaultableInteger instance.
		/// </summary>
		/// <param name="a">First instance.</param>
		/// <param name="b">Second instance.</param>
		/// <returns>Returns a new instance that is the result of binary multiplication of given instances.</returns>
		public static DefaultableInteger operator *( DefaultableInteger a, DefaultableInteger b )
		{
			if ( a.IsDefault && b.IsDefault )
				return DefaultableInteger.Default;

			return new DefaultableInteger( a.integerValue * b.integerValue );
		}

		#endregion // operator * (Multiplication)

		#region operator / (Division)

		/// <summary>
		/// Binary division operator. Divides the underlying integer of first instance by the second, and then returns a new DefaultableInteger instance.
		/// </summary>
		/// <param name="a">First instance.</param>
		/// <param name="b">Second instance.</param>
		/// <returns>Returns a new instance that is the result of binary division of given instances.</returns>
		public static DefaultableInteger operator /( DefaultableInteger a, DefaultableInteger b )
		{
			if ( a.IsDefault && b.IsDefault )
				return DefaultableInteger.Default;

			// When only one operand is unset its value is 0, so unset as the divisor throws
			// DivideByZeroException.
			return new DefaultableInteger( a.integerValue / b.integerValue );
		}

		#endregion // operator / (Division)

		#region Implicit Type Conversions

		#region operator int (implicit conversion from DefaultableInteger to int

		/// <summary>
		/// Implicit conversion operator to convert an instance of a DefaultableInteger to an Int32.
		/// </summary>
		/// <param name="value">Instance to convert an int from.</param>
		/// <returns>An integer stored in the given instance.</returns>
		public static implicit operator int( DefaultableInteger value )
		{
			// An unset instance converts to 0, so the set or unset state is lost through this
			// conversion.
			return value.integerValue;
		}

		#endregion // operator int (implicit conversion from DefaultableInteger to int

		#region operator DefaultableInteger (implicit conversion from int to DefaultableInteger)

		/// <summary>
		/// Implicit conversion operator to convert an instance of a Int32 to a DefaultableInteger.
		/// </summary>
		/// <param name="value">Instance to convert from.</param>
		/// <returns>An instance of DefaultableInteger that represnets the integer.</returns>
		public static implicit operator DefaultableInteger( int value )
		{
			return new DefaultableInteger( value );
		}

		#endregion // operator int (implicit conversion from DefaultableInteger to int)

		#endregion // Implicit Type Conversions

		#endregion // Operators

        #region IConvertible Implementation
		#region ToString

		/// <summary>
		/// Converts the integer value of the current instance to its equivalent string representation using the specified format. If this instance is a default instance, 
		/// an empty string is returned.
		/// </summary>
		/// <param name="format">A numeric format string.</param>
		/// <returns>The string representation of the value of this instance.</returns>
		public string ToString(string format)
		{
			return this.ToString( format, null );
		}

		#endregion // ToString

		#region ToString

		/// <summary>
		/// Converts the integer value of the current instance to its equivalent string representation using the specified format. If this instance is a default instance, 
		/// an empty string is returned.
		/// </summary>
		/// <param name="formatProvider">An IFormatProvider that supplies culture-specific formatting information.</param>
		/// <returns>The string representation of the value of this instance.</returns>
		public string ToString(System.IFormatProvider formatProvider)
		{
			return this.ToString( null, formatProvider );
		}

		#endregion // ToString

		#region ToString

		/// <summary>
		/// Converts the integer value of the current instance to its equivalent string representation using the specified format and culture-specific format information. If this 
		/// instance is a default instance, an empty string is returned.
		/// </summary>
		/// <param name="format">A numeric format string. </param>
		/// <param name="formatProvider">An IFormatProvider that supplies culture-specific formatting information.</param>
		/// <returns>The string representation of the value of this instance.</returns>
		public string ToString( string format, System.IFormatProvider formatProvider )
		{
			if ( this.IsDefault )
				return string.Empty;

			return this.integerValue.ToString( format, formatProvider );
		}

		#endregion // ToString

		#region IConvertible explicit interface implementation - members which simply delegate to the underlying integer

		ulong System.IConvertible.ToUInt64(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToUInt64(provider);
		}

		sbyte System.IConvertible.ToSByte(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToSByte(provider);
		}

		double System.IConvertible.ToDouble(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToDouble(provider);
		}

		System.DateTime System.IConvertible.ToDateTime(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToDateTime(provider);
		}

		float System.IConvertible.ToSingle(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToSingle(provider);
		}

		bool System.IConvertible.ToBoolean(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToBoolean(provider);
		}

		int System.IConvertible.ToInt32(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToInt32(provider);
		}

		ushort System.IConvertible.ToUInt16(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToUInt16(provider);
		}

		short System.IConvertible.ToInt16(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToInt16(provider);
		}

		byte System.IConvertible.ToByte(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToByte(provider);
		}

		char System.IConvertible.ToChar(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToChar(provider);
		}

		long System.IConvertible.ToInt64(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToInt64(provider);
		}

		System.TypeCode System.IConvertible.GetTypeCode()
		{
			return System.TypeCode.Int32;
		}

		decimal System.IConvertible.ToDecimal(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToDecimal(provider);
		}

		object System.IConvertible.ToType(System.Type conversionType, System.IFormatProvider provider)
		{
			// Conversion to its own type or to string keeps the unset state (string gives empty);
			// all other targets go through the underlying integer, where unset reads as 0.
			if (conversionType == typeof(DefaultableInteger))
				return new DefaultableInteger(this);

			if (conversionType == typeof(string))
				return this.ToString(provider);
			else
				return ((System.IConvertible)this.integerValue).ToType(conversionType, provider);
		}

		uint System.IConvertible.ToUInt32(System.IFormatProvider provider)
		{
			return ((System.IConvertible)this.integerValue).ToUInt32(provider);
		}
			#endregion // IConvertible explicit interface implementation - members which simply delegate to the underlying integer
		#endregion // IConvertible Implementation
	}
}
