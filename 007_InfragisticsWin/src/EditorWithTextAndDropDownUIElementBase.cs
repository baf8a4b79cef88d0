using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;


namespace Infragistics.Win
{
	/// <summary>
	/// Base class for ui elements associated with an <see cref="ISupportsText"/> that is derived
	/// from <see cref="ISupportsDropDown"/>.
	/// </summary>
    public class EditorWithTextAndDropDownUIElementBase : EmbeddableUIElementBase, ISupportsActiveBorders
    {
		/// <summary>
		/// Returns true if in the midst of positioning child elements.
		/// </summary>
		private bool inPositionChildElements = false;

		/// <summary>
		/// Invoked before the element is drawn.
		/// </summary>
		protected override void OnBeforeDraw()
		{
			// The flag is set only for the duration of PositionChildElements, so dirtying here is
			// skipped while child rectangles are being assigned. Otherwise a child that
			// re-positions on a size change would re-enter layout.
			if (!this.inPositionChildElements)
			{
				// Only if we are not in the midst of positioning child elements, 
				// dirty them here. This can be the result of those elements
				// attempting to re-position themselves when the height of 
				// their height or width changes. We should allow this
				// because we are just positioning them. Otherwise, it
				// results in an endless loop and a stack overflow.
				//
				this.DirtyChildElements( false );
			}

			base.OnBeforeDraw();
		}

        /// <summary>
        /// Creates an instance of <see cref="EditorWithTextAndDropDownUIElementBase"/>.
        /// </summary>
        /// <param name="parentElement">The parent element of this element.</param>
        /// <param name="owner">The owner of the element's appearance information.</param>
        /// <param name="editor">The <see cref="EmbeddableEditorBase"/> to which the element pertains.</param>
        /// <param name="ownerContext">The <see cref="ISupportsText"/> to which the element pertains.</param>
        /// <param name="includeEditElements">Indicates whether this element shall include the elements that may be shared for editing (buttons, drop-downs, etc...)</param>
        /// <param name="reserveSpaceForEditElements">Indicates whether the element shall reserve space for the elements that may be shared for editing.</param>
        /// <param name="drawOuterBorders">Indicates whether the element shall draw the outer borders.</param>
        /// <param name="isToolTip">Indicates whether this element is used to display a tool tip.</param>
        public EditorWithTextAndDropDownUIElementBase( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
            : base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
        {
        }

        #region Editor

        /// <summary>
		/// Returns the <see cref="EditorWithText"/> associated with the element.
		/// </summary>
		protected EditorWithText EditorWithText
		{
			get
			{
				return this.Editor as EditorWithText;
			}
		}

        #endregion Editor

        #region InitAppearance

        /// <summary>
		/// Initializes the element's appearance.
		/// </summary>
		/// <param name="appearance">Returns the initialized appearance.</param>
		/// <param name="requestedPropFlags">Indicates which properties are being requested.</param>
		protected override void InitAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedPropFlags )
		{
			// The tooltip appearance is applied first. Each later step that resolves a property
			// clears its requested flag, as the alpha handling below does, so earlier values take
			// precedence.
			if ( this.IsToolTip )
				EmbeddableEditorBase.ApplyToolTipAppearance( ref appearance, ref requestedPropFlags, this );

			// Query for the style resolution order
			Infragistics.Win.AppStyling.ResolutionOrderInfo order = Infragistics.Win.AppStyling.StyleUtilities.GetResolutionOrder(this);

			// App-style role values are resolved before the owner's appearance only when the
			// resolution order uses the style before control settings.
			if (order.UseStyleBefore)
			{
				Infragistics.Win.AppStyling.UIRole role = this.UIRole;

				if (role != null)
					role.ResolveAppearance(ref appearance, ref requestedPropFlags, Infragistics.Win.AppStyling.RoleState.Normal);
			}

			ValidatorManager.MergeErrorAppearance(this, ref appearance, ref requestedPropFlags);

			bool resolved = false;
			bool isHotTracking = this.IsHotTracking;

			// The NullText area is used only outside edit mode, only when the owner supplies
			// non-empty null text, and only when the value is null or DBNull. In every other case
			// the Text area is resolved instead.
			if ( false == this.IsInEditMode )
			{
				string nullText = string.Empty;
				if ( this.Owner.GetNullText( this.OwnerContext, out nullText ) && nullText != null && nullText.Length > 0 )
				{
					object checkVal = this.Owner.GetValue( this.OwnerContext );

					if ( checkVal == null || checkVal == DBNull.Value )
					{
						resolved = this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedPropFlags, EmbeddableEditorArea.NullText, isHotTracking );
					}
				}
			}

			if ( false == resolved )
			{
                resolved = this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedPropFlags, EmbeddableEditorArea.Text, this.IsHotTracking);
			}

			// App-style role values are resolved after the owner's appearance when the
			// resolution order uses the style after control settings.
			if (order.UseStyleAfter)
			{
				Infragistics.Win.AppStyling.UIRole role = this.UIRole;

				if (role != null)
					role.ResolveAppearance(ref appearance, ref requestedPropFlags, Infragistics.Win.AppStyling.RoleState.Normal);
			}

			EmbeddableEditorBase.MergeDisplayStyleAppearance( this.DisplayStyle, ref appearance, ref requestedPropFlags, this );
			EmbeddableEditorBase.MergeThemedEditAreaAppearance( this, ref appearance, ref requestedPropFlags );

			// Defaults are applied only when neither the NullText nor the Text resolution reported
			// success, so owner-provided appearances are never overwritten by them.
			if ( false == resolved )
				EditorWithText.ApplyDefaultAppearance( ref appearance, ref requestedPropFlags );

			// If the editor is in edit mode and is displaying a TextBox, we want to make sure that the background and
			// foreground are opaque because the TextBox is intended to cover whatever is behind it.
			if ( this.IsInEditMode )
			{
				EditorWithTextAndDropDownBase textAndDropDownEditor = this.Editor as EditorWithTextAndDropDownBase;
				if ( textAndDropDownEditor != null && textAndDropDownEditor.DisplaysTextBoxWhenInEditMode( this ) )
				{
					// Each alpha is forced to opaque only if it is still requested, and its flag
					// is then cleared so that nothing later can make the edit TextBox background
					// or text translucent.
					if ( ( requestedPropFlags & AppearancePropFlags.BackColorAlpha ) == AppearancePropFlags.BackColorAlpha )
					{
						appearance.BackColorAlpha = Alpha.Opaque;
						requestedPropFlags &= ~AppearancePropFlags.BackColorAlpha;
                    }

					if ( ( requestedPropFlags & AppearancePropFlags.ForegroundAlpha ) == AppearancePropFlags.ForegroundAlpha )
					{
						appearance.ForegroundAlpha = Alpha.Opaque;
						requestedPropFlags &= ~AppearancePropFlags.ForegroundAlpha;
					}
				}

				// While a cell is in edit mode, it ignores the specified back gradient style because it needs to draw an
				// opaque rectangle regardless of the gradient style.
				appearance.BackGradientStyle = GradientStyle.None;
			}


		}

		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Recreates the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			try
			{
				// Reset in the finally block so that an exception during layout cannot leave
				// OnBeforeDraw permanently refusing to dirty the child elements.
				this.inPositionChildElements = true;

				// The old collection is captured before the field is cleared so that existing
				// button and text elements can be pulled out of it by ExtractExistingElement and
				// reused, instead of being recreated on every layout.
				UIElementsCollection oldChildElements = this.childElementsCollection;
				bool invokePositionElements = this.InvokePositionElements;

				// Get the client rectangle. The client rectangle should be inset
				// by any borders drawn by this element.
				Rectangle workRect = this.ClientRect;

				// We will need this later on for calculating a clientRect
				Rectangle oldWorkRect = workRect;

				EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

				if (this.childElementsCollection != null)
					this.childElementsCollection = null;

				// This is the width of the border drawn by the display style. Only the branch that
				// positions the button against the full element rect uses it.
				int borderOffset = UltraWinEditors.Utilities.GetBorderOffset(displayStyle);

				bool includeEditElements = this.IncludeEditElements;
				bool reserveSpaceForEditElements = this.ReserveSpaceForEditElements;

				bool includeTextElements = true;

				// whether or not to include a drop down button is separate than
				// whether IncludeEditElements
				//
				bool includeDropDownButton = this.IncludeDropDownButton;

				// other child elements;
				if (invokePositionElements)
					workRect = this.PositionElements(workRect, ChildElementPhase.BeforeEditElements, oldChildElements);

				// create edit elements;
				if ((includeEditElements || reserveSpaceForEditElements) &&
					includeDropDownButton)
				{
					bool alignLeft = this.ButtonAlignment == ButtonAlignment.Left;

					// determine the available edit area;
					int buttonWidth = EditorWithTextBaseDropDownButtonUIElement.GetButtonWidth(displayStyle, this);
					Rectangle editRect = Rectangle.Empty;

					// In Standard style the button is cut from the client rect. For example, a
					// client rect with X 0 and width 100 and a button width of 17 gives a button
					// at X 83. The text area keeps X 0 and width 83. Left-aligned, the button sits
					// at X 0 and the text area becomes X 17, width 83.
					if (displayStyle == EmbeddableElementDisplayStyle.Standard)
					{
						int buttonLeft = workRect.Right - buttonWidth;

						if (alignLeft)
							buttonLeft = workRect.Left;

						editRect = new Rectangle(buttonLeft, workRect.Top, buttonWidth, workRect.Height);

						workRect.Width -= buttonWidth;

						if (alignLeft)
							workRect.X += buttonWidth;

					}
					else if (displayStyle == EmbeddableElementDisplayStyle.WindowsVista && this.Owner.MustSelectFromList(this.OwnerContext))
					{
						editRect = this.Rect;

						editRect.X = workRect.X - 1;
						editRect.Width = workRect.Width + 2;

						includeTextElements = false;
					}
					else if (workRect.Top == oldWorkRect.Top && workRect.Bottom == oldWorkRect.Bottom)
					{
						Rectangle windowRect = this.Rect;

						int buttonLeft;
						if (alignLeft)
							buttonLeft = windowRect.Left + borderOffset;
						else
							buttonLeft = windowRect.Right - buttonWidth - borderOffset;

						editRect = new Rectangle(buttonLeft, windowRect.Top + borderOffset, buttonWidth,
							windowRect.Height - borderOffset * 2);

						if (alignLeft)
						{
							if (workRect.Left < editRect.Right)
							{
								int widthAdjust = editRect.Right - workRect.Left;
								workRect.Width -= widthAdjust;
								workRect.X += widthAdjust;
							}
						}
						else
						{
							if (workRect.Right > editRect.Left)
								workRect.Width -= workRect.Right - editRect.Left;
						}
					}
					else
					{
						int buttonLeft = workRect.Right - buttonWidth;

						if (alignLeft)
							buttonLeft = workRect.Left;

						editRect = new Rectangle(buttonLeft, workRect.Top, buttonWidth, workRect.Height);
						workRect.Width -= buttonWidth;

						if (alignLeft)
							workRect.X += buttonWidth;
					}

					// create the drop down button;
					if (includeEditElements)
					{
						// A derived CreateDropDownButton may return null. In that case a plain
						// button element is created so the button is always present when edit
						// elements are included.
						EditorWithTextBaseDropDownButtonUIElement childElement = this.CreateDropDownButton(oldChildElements);

						if (childElement == null)
							childElement = new EditorWithTextBaseDropDownButtonUIElement(this);

						childElement.Rect = editRect;
						this.ChildElements.Add(childElement);
					}
				}

				// other child elements;
				if (invokePositionElements)
					workRect = this.PositionElements(workRect, ChildElementPhase.AfterEditElements, oldChildElements);

				// other child elements;
				if (invokePositionElements)
					workRect = this.PositionElements(workRect, ChildElementPhase.BeforeTextElement, oldChildElements);

				// create the edit element;
				if (includeTextElements == true)
				{
					// get the old UI element;
					EditorWithTextUIElement childElement = (EditorWithTextUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(EditorWithTextUIElement), true);

					// create an instance if necessary;
					if (childElement == null)
						childElement = new EditorWithTextUIElement(this, this.Owner, this.Editor, this.OwnerContext, this.IncludeEditElements, this.ReserveSpaceForEditElements, this.DrawOuterBorders, this.IsToolTip);
					else
						childElement.Initialize(this.Owner, this.Editor, this.OwnerContext, this.IncludeEditElements, this.ReserveSpaceForEditElements, this.DrawOuterBorders, this.IsToolTip);

					// The text area is moved one pixel right and narrowed by one pixel in every
					// style except Standard.
					if (displayStyle != EmbeddableElementDisplayStyle.Standard)
					{
						workRect.X = workRect.X + 1;
						workRect.Width = workRect.Width - 1;
					}

					// if an instance was created or recycled, add it to the collection and position it;
					childElement.Rect = workRect;
					this.ChildElements.Add(childElement);
				}

				// other child elements;
				if (invokePositionElements)
					workRect = this.PositionElements(workRect, ChildElementPhase.AfterTextElement, oldChildElements);
			}
			finally
			{
				this.inPositionChildElements = false;
			}
		}

		#region ChildElementPhase

		/// <summary>
		/// Describes the phase in the creation of child elements.
		/// </summary>
		protected enum ChildElementPhase
		{
			/// <summary>
			/// Before the elements that may be shared for editing (buttons, drop-downs, etc...) are created.
			/// </summary>
			BeforeEditElements = 0,

			/// <summary>
			/// After the elements that may be shared for editing (buttons, drop-downs, etc...) are created.
			/// </summary>
			AfterEditElements = 1,

			/// <summary>
			/// Before the element displaying the text has been created.
			/// </summary>
			BeforeTextElement = 2,

			/// <summary>
			/// After the element displaying the text has been created.
			/// </summary>
			AfterTextElement = 3,
		}

		#endregion //ChildElementPhase

		#region PositionElements

		/// <summary>
		/// Method for positioning child elements.
		/// </summary>
		/// <param name="workRect">The rect available for positioning</param>
		/// <param name="phase">One of the ChildElementPhase enumeration describing the current phase.</param>
		/// <param name="oldElements">The previous collection of child elements.</param>
		/// <returns>A rect to be used for the next phase.</returns>
		/// <remarks>
		/// <p class="body">This method can be used to position child elements that may be added by a derived
		/// class. It will be invoked if the <see cref="InvokePositionElements"/> property has been overriden
		/// to return true.</p>
		/// </remarks>
		protected virtual Rectangle PositionElements(Rectangle workRect, ChildElementPhase phase, UIElementsCollection oldElements)
		{
			return workRect;
		}

		#endregion //PositionElements

		#region InvokePositionElements

		/// <summary>
		/// Returns true if the <see cref="PositionElements"/> method should be invoked during the <see cref="PositionChildElements"/>
		/// method.
		/// </summary>
		protected virtual bool InvokePositionElements
		{
			get
			{
				return false;
			}
		}

		#endregion //InvokePositionElements

		#region CreateDropDownButton

		/// <summary>
		/// Creates a drop down button element
		/// </summary>
		/// <param name="oldElements">The previous collection of elements. This method will attempt to re-use previously created elements.</param>
		/// <returns>A UIElement derivative that displays a drop down button for an editor.</returns>
		protected virtual EditorWithTextBaseDropDownButtonUIElement CreateDropDownButton(UIElementsCollection oldElements)
		{
			// get the old UI element;
			EditorWithTextBaseDropDownButtonUIElement childElement = (EditorWithTextBaseDropDownButtonUIElement)UIElement.ExtractExistingElement(oldElements, typeof(EditorWithTextBaseDropDownButtonUIElement), true);

			// create an instance if necessary;
			if (childElement == null)
				childElement = new EditorWithTextBaseDropDownButtonUIElement(this);

			return childElement;
		}

		#endregion //CreateDropDownButton

        #endregion //PositionChildElements

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse hovers over the element. 
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            base.OnMouseEnter();

			// The child elements are dirtied so the button and text redraw for the hot-tracked
			// state.
			this.DirtyChildElements();
        }

        #endregion //OnMouseEnter

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse no longer hovers over the element. 
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            base.OnMouseLeave();

			// We need to invalidate the buttons since they rely on this flag.
			//
			this.DirtyChildElements();
        }

        #endregion //OnMouseLeave

        #region BorderStyle

        /// <summary>
		/// Returns or sets a value indicating the border style of the element
		/// </summary>
		/// <value>The default value is <see cref="UIElementBorderStyle.Default" /></value>
		/// <remarks>
		/// <para class="body">The <see cref="UIElementBorderStyle"/> enum includes an additional member 
		/// (<see cref="UIElementBorderStyle.Default" />) which can be specified to set the border style 
		/// no another value which is to say to return the border style to its default value which will
		/// be based upon the result of resolving the element's <see cref="UIElement.BorderStyleResolved" />
		/// property and which can vary based upon other settings such as <see cref="EmbeddableEditorBase.DisplayStyle" />.</para>
		/// </remarks>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return EditorWithText.CalculateBorderStyle(this);
			}

			// The value is ignored. The border style is always calculated from the editor
			// settings.
			set
			{
			}
		}

		#endregion //BorderStyle
		
		#region Enabled
		
		/// <summary>
		/// Returns true if the element is enabled.
		/// </summary>
		/// <value>Returns a <b>Boolean</b> indicating whether the element is enabled.</value>
		/// <remarks>
		/// <p class="body">All default implementations of object types invoke their owners to determine whether the element is enabled.
		/// Availability of this property is dependent upon the method of connection used to create this control.</p>
		/// </remarks>
		public override bool Enabled
		{
			get
			{
				return this.Owner.IsEnabled( this.OwnerContext );
			}

			set
			{
				base.Enabled = value;
			}
		}

		#endregion //Enabled

		#region IsDataFullyVisible

		/// <summary>
		/// Returns true if <see cref="EditorWithTextUIElement.IsDataFullyVisible"/> property is true.
		/// </summary>
		/// <value>Returns true if <see cref="EditorWithTextUIElement.IsDataFullyVisible"/> property is true.</value>
		public override bool IsDataFullyVisible
		{
			get
			{
				// This is false when no text element exists, for example in the Vista list-only
				// layout.
				EditorWithTextUIElement element = this.GetDescendant( typeof(EditorWithTextUIElement) ) as EditorWithTextUIElement;

				if ( null == element )
					return false;

				return element.IsDataFullyVisible;
			}
		}
		#endregion //IsDataFullyVisible	
        
        #region DrawTheme

        /// <summary>
		/// Invoked from the <see cref="OnDraw"/> method to allow derived elements to draw the theme.
		/// </summary>
		/// <param name="drawParams">An initialized <see cref="UIElementDrawParams"/> structure.</param>
		/// <returns>True if the element has successfully drawn the theme.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Returning false makes the element fall back to its non-themed border drawing. Themed
			// edit borders are drawn only for the Standard style with outer borders.
			if ( this.DisplayStyle != EmbeddableElementDisplayStyle.Standard )
				return false;

			if (!DrawOuterBorders)
				return false;

			ThemedEdit.EditState editState = ThemedEdit.EditState.Normal;
			if ( this.Owner.IsReadOnly( this.OwnerContext ) )
				editState = ThemedEdit.EditState.ReadOnly;

			// Disabled is checked after ReadOnly, so a control that is both read-only and disabled
			// draws in the disabled state.
			if ( false == this.Owner.IsEnabled( this.OwnerContext ) )
				editState = ThemedEdit.EditState.Disabled;

            return XPThemes.Edit.DrawEditArea(editState, ref drawParams, this.Rect, drawParams.InvalidRect);
		}

		#endregion //DrawTheme

		#region ButtonAlignment

		/// <summary>
		/// Returns a <see cref="ButtonAlignment"/> indicating the button alignment.
		/// </summary>
		protected internal virtual ButtonAlignment ButtonAlignment
		{
			get
			{
				// Editors that do not derive from EditorWithTextAndDropDownBase always get a
				// right-aligned button.
				if ( this.Editor is EditorWithTextAndDropDownBase )
					return ((EditorWithTextAndDropDownBase)this.Editor).ButtonAlignment;

				return ButtonAlignment.Right;
			}
		}

		#endregion //ButtonAlignment

		#region ApplyDefaultButtonAppearance

		/// <summary>
		/// Provides default appearance values for a drop down button.
		/// </summary>
		/// <param name="appData"><see cref="AppearanceData"/> structure to modify.</param>
		/// <param name="requestedProps">Flags identifying properties that are still unresolved.</param>
		protected virtual void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			if (this.Editor is EditorWithTextAndDropDownBase)
				EditorWithTextAndDropDownBase.ApplyDefaultButtonAppearance(ref appData, ref requestedProps);
		}
		#endregion //ApplyDefaultButtonAppearance

		#region IncludeDropDownButton

		/// <summary>
		/// Returns true if a drop down button should be created for this element
		/// </summary>
		protected virtual bool IncludeDropDownButton
		{
			get
			{
				// This is false for any editor that does not derive from
				// EditorWithTextAndDropDownBase, in which case PositionChildElements neither
				// reserves nor creates a button.
				return this.Editor is EditorWithTextAndDropDownBase &&
					((EditorWithTextAndDropDownBase)this.Editor).IncludeDropDownButton;
			}
		}

		#endregion //IncludeDropDownButton	
    
        #region EmbeddableEditorBase.DisplayStyle
        
        internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				// StandardWithoutFocus is drawn as Standard, which shows no focus.
				EmbeddableElementDisplayStyle style = this.Owner.GetDisplayStyle(this.OwnerContext);
				return style == EmbeddableElementDisplayStyle.StandardWithoutFocus ? EmbeddableElementDisplayStyle.Standard : style;
			}
		}
		#endregion //EmbeddableEditorBase.DisplayStyle
		
		#region IsMouseOver
		/// <summary>
		/// Indicates whether the mouse is currently over the editor with text.
		/// </summary>
		internal bool IsMouseOver
		{
			get
			{
				return this.IsMouseOverElement;
			}
		}
		#endregion //IsMouseOver

		#region GetBackColor

		/// <summary>
		/// Returns the back color of the element based upon the currently resolved appearance.
		/// </summary>
		/// <returns>A color structure indicating the back color of the element</returns>
		internal Color GetBackColor()
		{
			// Only BackColor is requested, so InitAppearance resolves just that property for the
			// active-border colour.
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor;
			this.InitAppearance(ref appData, ref flags);
			return appData.BackColor;
		}

		#endregion //GetBackColor

		#region ClientRect

		/// <summary>
		/// The client rectangle.
		/// </summary>
		internal Rectangle ClientRect
		{
			get
			{
				return UltraWinEditors.Utilities.CalculateClientRect( this.DisplayStyle, this );
			}
		}

		#endregion //ClientRect		
    
        #region ISupportsActiveBorders.DisplayStyle
		EmbeddableElementDisplayStyle ISupportsActiveBorders.DisplayStyle
		{ 
			get { return this.DisplayStyle; }
		}
		#endregion //ISupportsActiveBorders.DisplayStyle

		#region ISupportsActiveBorders.IsMouseOver
		bool ISupportsActiveBorders.IsMouseOver
		{
			get { return this.IsMouseOver; }
		}
		#endregion //ISupportsActiveBorders.IsMouseOver

        #region ISupportsActiveBorders.BackColor
		Color ISupportsActiveBorders.BackColor
		{
			get { return this.GetBackColor(); }
		}

		#endregion //ISupportsActiveBorders.BackColor	
    
		#region ISupportsActiveBorders.ResolveButtonAppearance
		void ISupportsActiveBorders.ResolveButtonAppearance(ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.UIRole role,
			Infragistics.Win.AppStyling.RoleState roleState)
		{
			EmbeddableEditorOwnerBase editorOwner = this.Owner;
			object ownerContext = this.OwnerContext;

			// Query for the style resolution order
			Infragistics.Win.AppStyling.ResolutionOrderInfo order = Infragistics.Win.AppStyling.StyleUtilities.GetResolutionOrder(
				editorOwner,
				ownerContext);

			// The order is style-before, then the owner's Button area, then style-after. This lets
			// the resolution order decide whether role settings override the owner's settings.
			Infragistics.Win.AppStyling.StyleUtilities.ResolveAppearance(true, order, role, ref appData, ref requestedProps, roleState);
			bool resolved = editorOwner.ResolveAppearance(ownerContext, ref appData, ref requestedProps, Infragistics.Win.EmbeddableEditorArea.Button, this.IsHotTracking);

			Infragistics.Win.AppStyling.StyleUtilities.ResolveAppearance(false, order, role, ref appData, ref requestedProps, roleState);

			// Defaults are used only when the owner did not resolve the button appearance.
			if (resolved == false )
				this.ApplyDefaultButtonAppearance(ref appData, ref requestedProps);
		}

		#endregion //ISupportsActiveBorders.ResolveButtonAppearance	
    }
}
