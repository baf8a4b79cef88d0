using System;
using Infragistics.Win.Layout;

namespace Infragistics.Win
{
	#region CheckEditorCheckBoxUIElement

	/// <summary>
	/// The embedded check and option UIElements.
	/// </summary>
	public class CheckEditorCheckBoxUIElement : CheckBoxWithImageUIElement
	{

		/// <summary>
		/// Constructs the embedded Check or Radio UIElement.
		/// </summary>
		/// <param name="parentElement">The parent UIElement.</param>
		/// <param name="glyphType">Either CheckBox or RadioButton.</param>
		public CheckEditorCheckBoxUIElement( 
			UIElement parentElement,
			GlyphType glyphType )
			: base(parentElement, glyphType)
		{
		}
		
		/// <summary>
		/// Constructs the embedded checkbox.
		/// </summary>
		/// <param name="parentElement">The parent UIElement.</param>
		public CheckEditorCheckBoxUIElement( UIElement parentElement )
			: this(parentElement, GlyphType.CheckBox)
		{
		}

		private EmbeddableToggleUIElementBase CheckUIElement
		{
			get
			{
				return this.parentElement as EmbeddableToggleUIElementBase;
			}
		}

		/// <summary>
		/// Notifies the element of a mouse down operation.
		/// </summary>
		/// <param name="e">The MouseEventArgs that describes the mouse event parameters. </param>
		/// <param name="adjustableArea">The adjustable area under the mouse.</param>
		/// <param name="captureMouseForElement">An out parameter, which is used to specify the element to capture all further mouse events (until some uncapture conditions are met).</param>
		/// <returns>True to stop processing this event.</returns>
		protected internal override bool OnMouseDown(  System.Windows.Forms.MouseEventArgs e, bool adjustableArea,  ref UIElement captureMouseForElement )
		{
			// Declared outside the try so the finally block can decide whether mouse capture must
			// be dropped.
			bool isInEditMode = false;

			try
			{
				EmbeddableToggleUIElementBase toggleElement = 
					CheckUIElement;

				// In design mode the designer gets plain base handling, and no editor mouse-down
				// event is raised.
				if ( toggleElement != null 
					&& toggleElement.Owner != null 
					&& toggleElement.Owner.DesignMode )
				{
					return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
				}

				if (e.Button == System.Windows.Forms.MouseButtons.Left)
				{								
					// A true result means the owner handled the press, so the event is consumed
					// once capture has been settled.
					if (toggleElement.RaiseMouseDownEvent(this, e, false) == true)
					{					
						isInEditMode = toggleElement.IsInEditMode;

						// Base handling runs only in edit mode, since that is what may set capture
						// for this element. Outside edit mode no element captures the mouse.
						if (isInEditMode)
							base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
						else
							captureMouseForElement = null;

						return true;
					}

					// Read again because raising the mouse-down event may have changed the edit
					// mode.
					isInEditMode = toggleElement.IsInEditMode;

					if (isInEditMode)
						base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
					else if (e.Button != System.Windows.Forms.MouseButtons.Middle) 
						captureMouseForElement = null;

					return false;
				}
				else
				{
					return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
				}
			}
			finally
			{
				// Runs on every exit path, including the design-mode and non-left-button returns.
				// Outside edit mode, capture is cleared unless the middle button was pressed.
				if ( !isInEditMode && e.Button != System.Windows.Forms.MouseButtons.Middle)
					captureMouseForElement = null;
			}
		}

		/// <summary>
		/// Called when the check state changes.
		/// </summary>
		protected override void OnCheckStateChange()
		{
			EmbeddableToggleUIElementBase toggleElement =
				CheckUIElement;

			// Outside edit mode a check state change never advances the editor's state.
			if (toggleElement.IsInEditMode)
				toggleElement.ToggleEditorBase.SetNextState();
		}

		/// <summary>
		/// Positions the child elements.		
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements();

			if (this.textElement != null)
			{
				// Set after base positioning, which supplies the text element.
				this.textElement.WrapText = true;

				EmbeddableToggleUIElementBase toggleElement =
					this.CheckUIElement;

				if (toggleElement != null)
				{
					bool showHotkeyPrefix = toggleElement.Owner.ShowHotkeyPrefix(
						toggleElement.OwnerContext);

					bool showKeyboardCues = toggleElement.Owner.ShowKeyboardCues(
						toggleElement.OwnerContext);

					// Keyboard cues only choose between showing and hiding the prefix underline.
					// When the owner turns hotkey prefixes off, None is used and the ampersand is
					// not treated as a prefix.
					if (showHotkeyPrefix == true)
					{
						this.textElement.HotkeyPrefix = showKeyboardCues
							? System.Drawing.Text.HotkeyPrefix.Show
							: System.Drawing.Text.HotkeyPrefix.Hide;
					}
					else
					{
						this.textElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
					}
				}
			}
		}
	}
		#endregion CheckEditorCheckBoxUIElement	
    
	#region EmbeddableCheckUIElement

    /// <summary>
    /// The embedded ValueUIElement.
    /// </summary>
    public class EmbeddableCheckUIElement : EmbeddableToggleUIElementBase
    {

        /// <summary>
        /// Constructs the embedded Check UIElement.
        /// </summary>
		public EmbeddableCheckUIElement(UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			EmbeddableEditorBase editor,
			Object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip)
			: base(parentElement, owner, editor, ownerContext, 
			   includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip, GlyphType.CheckBox)
		{
		}

    } 

	#endregion EmbeddableCheckUIElement
}
