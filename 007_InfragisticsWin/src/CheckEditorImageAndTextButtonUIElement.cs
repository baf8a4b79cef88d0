namespace Infragistics.Win
{
	#region CheckEditorImageAndTextButtonUIElement

	/// <summary>
	/// UI element for image/text check and option buttons.
	/// </summary>
	public class CheckEditorImageAndTextButtonUIElement : ImageAndTextButtonUIElement
	{
		/// <summary>
		/// Constructs an <see cref="CheckEditorImageAndTextButtonUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="buttonType">A <see cref="UIElementButtonType"/> that describes the button.</param>
		public CheckEditorImageAndTextButtonUIElement(UIElement parent, UIElementButtonType buttonType)
			: base(parent, buttonType)
		{
		}

		/// <summary>
		/// Null when the parent is not an embeddable toggle element.
		/// </summary>
		private EmbeddableToggleUIElementBase CheckUIElement
		{
			get
			{
				return this.parentElement as EmbeddableToggleUIElementBase;
			}
		}

		#region Base Class Overrides

		/// <summary>
		/// Notifies the <see cref="UIElement"/> of a mouse down operation.
		/// </summary>
		/// <param name="e">The MouseEventArgs that describes the mouse event parameters</param>
		/// <param name="adjustableArea">The area under the mouse.</param>
		/// <param name="captureMouseForElement">An out parameter, which is used to specify the element to capture all further mouse events (until some uncapture conditions are met).</param>
		/// <returns>True to stop processing this event.</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Only the left button is handled. Other buttons never reach base handling and always
			// return false.
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// A true result means the owner handled the press, so processing stops here.
				if (CheckUIElement.RaiseMouseDownEvent(this, e, false) == true)
				{
					// Base handling, which may capture the mouse, runs only while the editor is in
					// edit mode.
					if ( CheckUIElement.ToggleEditorBase.IsInEditMode )
						base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

					return true;
				}

				if ( CheckUIElement.ToggleEditorBase.IsInEditMode )
					base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			}

			return false;
		}

		/// <summary>
		/// Called to update the state of the embedded toggle editor.
		/// </summary>
		protected override void OnCheckStateChange()
		{
			// The state advances only when a click has flagged it. Check state changes from other
			// sources leave the editor alone.
			if ( CheckUIElement.ToggleEditorBase.buttonStateDirty )
				CheckUIElement.ToggleEditorBase.SetNextState();
		}

		/// <summary>
		/// Called to process a mouse click on the element.
		/// </summary>
		protected internal override void OnClick()
		{
			// Flagged before the base click, so a check state change raised during that click
			// advances the state.
			CheckUIElement.ToggleEditorBase.buttonStateDirty = true;
			base.OnClick();
		}

		/// <summary>
		/// Initializes the appearance for this UIElement
		/// </summary>
		/// <param name="appearance">The appearance object to modify.</param>
		/// <param name="requestedProps">A bit array of all the uninitialized properties</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// The editor's appearance is resolved before the base, so the base only fills
			// properties still requested.
			EmbeddableToggleUIElementBase element = CheckUIElement;
			if ( element != null )
				element.ResolveAppearance(ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Called when child elements need to be positioned.
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements();

			this.WrapText = true;

			EmbeddableToggleUIElementBase element = this.CheckUIElement;

			if (element != null)
			{
				bool showHotkeyPrefix = element.Owner.ShowHotkeyPrefix(element.OwnerContext);

				// Unlike the check box element, keyboard cues are not consulted here. A hotkey
				// prefix is either shown or not processed at all.
				this.HotkeyPrefix = showHotkeyPrefix
					? System.Drawing.Text.HotkeyPrefix.Show
					: System.Drawing.Text.HotkeyPrefix.None;
			}
		}
		#endregion Base Class Overrides

		#region ButtonStyle

		/// <summary>
		/// The button style to use when not pressed, not selected and not disabled
		/// </summary>
		public override Infragistics.Win.UIElementButtonStyle ButtonStyle
		{
			get
			{
				Infragistics.Win.UIElementButtonStyle buttonStyle;
				EmbeddableToggleUIElementBase element = this.CheckUIElement;

				// The owner may supply a style for this context. When it returns false, the base
				// style is used.
				if (element != null
					&& element.Owner.GetButtonStyle(
					element.OwnerContext,
					out buttonStyle))
				{
					return buttonStyle;
				}

				return base.ButtonStyle;
			}
		}
		#endregion ButtonStyle

		#region CanClickButton
		/// <summary>
		/// Returns true if this button supports clickable events
		/// </summary>
		protected internal override bool CanClickButton
		{
			get
			{
				// Always true, so clicks reach OnClick and set the state flag.
				return true;
			}
		}
		#endregion // CanClickButton	
	}
	#endregion CheckEditorImageAndTextButtonUIElement
}
