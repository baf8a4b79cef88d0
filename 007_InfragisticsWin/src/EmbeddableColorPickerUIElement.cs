using System.ComponentModel;
using System.Security.Permissions;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;			// For ColorPicker
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
	/// EmbeddableColorPickerUIElement.
	/// </summary>
    public class EmbeddableColorPickerUIElement : EditorWithTextAndDropDownUIElementBase
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentElement">The parent element</param>
        /// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> that owns the element container</param>
        /// <param name="editor">The <see cref="EmbeddableEditorBase"/> used by the EmbeddableUIElement</param>
        /// <param name="ownerContext">The oner context of the element container. Defaults to null.</param>
        /// <param name="includeEditElements">Include editing elements when in edit mode</param>
        /// <param name="reserveSpaceForEditElements">Reserve space for editing elements in display mode</param>
        /// <param name="drawOuterBorders">Draw outer borders</param>
        /// <param name="isToolTip">Is a tooltip</param>
		public EmbeddableColorPickerUIElement( UIElement						parentElement, 
									    EmbeddableEditorOwnerBase	owner, 
									    EmbeddableEditorBase			editor,
									    object						ownerContext,
									    bool							includeEditElements,
									    bool							reserveSpaceForEditElements,
									    bool							drawOuterBorders,
									    bool							isToolTip )
			: base( parentElement,
					owner,
					editor,
					ownerContext,
					includeEditElements,
					reserveSpaceForEditElements,
					drawOuterBorders, 
					isToolTip )
		{
         }

        /// <summary>
		/// Gets the known name of the specified color.
		/// </summary>
		/// <param name="color">The color to find the name of.</param>
		/// <returns>The known name of the specified color.</returns>
		public static string GetColorName(Color color)
		{
			// For named, known or system colors the name is returned; an empty color yields an
			// empty string; any other color uses the Color TypeConverter's string form.
			if (color.IsKnownColor 
				|| color.IsNamedColor
				|| color.IsSystemColor)
				return color.Name;
			
			// The color is custom, so return the string that represents it.
			if (color.IsEmpty)
				return string.Empty;
			else
			{
				TypeConverter converter = TypeDescriptor.GetConverter(typeof(Color));
				return converter.ConvertToString(color);
			}

		}

		/// <summary>
		/// Disposes of any child elements and releases them.
		/// </summary>
		protected override void OnDispose()
		{
			// Only disposes the color box that this element created lazily. The base OnDispose is
			// not called here.
			if ( null != this.colorBoxUIElement )
			{
				this.colorBoxUIElement.Dispose( );
				this.colorBoxUIElement = null;
			}
		}

		/// <summary>
		/// The color box ui element.
		/// </summary>
		protected ColorBoxUIElement ColorBoxUIElement
		{
			get 
			{
				// Created on first use and reused on every layout pass until disposal.
				if ( null == this.colorBoxUIElement )
					this.colorBoxUIElement = new ColorBoxUIElement( this );
				
				return this.colorBoxUIElement;
			}
		}

		/// <summary>
		/// Positions the child color box ui element.
		/// </summary>
		/// <param name="workRect">The work rectangle to work with.</param>
		/// <param name="phase">The phase at which this method is being called.</param>
		/// <param name="oldElements">Old child elements.</param>
		/// <returns>The work rectangle after the elements have been positioned.</returns>
		protected override Rectangle PositionElements( Rectangle workRect, ChildElementPhase phase, UIElementsCollection oldElements )
		{
			// The color box is laid out only in the phase before the text element, so the text
			// element gets the work rectangle that is left over.
			if ( ChildElementPhase.BeforeTextElement == phase  )
			{
				this.ColorBoxUIElement.Color = ((ColorPickerEditor)this.Editor).GetElementDisplayColor( this );

				Rectangle colorBoxRectangle = workRect;
			
				ColorPickerEditor colorPickerEd = this.Editor as ColorPickerEditor;

				if ( colorPickerEd != null && colorPickerEd.IsDropDownList( this.Owner, this.OwnerContext ) )
				{
					// A drop-down list has no editable text, so the swatch takes the whole width
					// less 2, and an empty work rectangle is passed on so no text area is laid
					// out.
					colorBoxRectangle.Width = colorBoxRectangle.Width - 2;
					this.ColorBoxUIElement.Rect = colorBoxRectangle;
					ChildElements.Add( this.ColorBoxUIElement );
					workRect = Rectangle.Empty;
				}
				else
				{
					// In editable mode the swatch is 20 wide, one pixel in from each edge. The
					// text area starts after 22: 1 margin, 20 swatch, 1 gap. For example, a work
					// rect at X=0 and width 100 gives a swatch at X=1 and text at X=22 with width
					// 78.
					colorBoxRectangle.Inflate( 0,  -1 );
					colorBoxRectangle.Width = 20;
					colorBoxRectangle.X = colorBoxRectangle.X + 1;
					
					this.ColorBoxUIElement.Rect = colorBoxRectangle;
					ChildElements.Add( this.ColorBoxUIElement );
					workRect.Width = workRect.Width - 22;
					workRect.X = workRect.X + 22;

				}
			}
			return workRect;
		}

		/// <summary>
		/// Invoke postion elements method.
		/// </summary>
		protected override bool InvokePositionElements 
		{
			get 
			{
				return true;
			}
		}

		private EditorWithTextUIElement GetEditorWithTextChildUIElement( )
		{
			// This matches the exact type only, so subclasses of EditorWithTextUIElement are not
			// returned.
			for ( int i = 0; i < this.ChildElements.Count; i++ )
				if ( typeof( EditorWithTextUIElement ) == this.ChildElements[i ].GetType( ) )
					return this.ChildElements[i ] as EditorWithTextUIElement;

			return null;
		}

		internal override void OnBeforeEnterEditMode()
		{
			// Records that an edit mode attempt happened during the current mouse-down.
			// OnMouseDown checks this after routing the event.
			this.hasAttemptedEditMode = true;
		}

        /// <summary>
		/// Overriden. Processes the MouseDown for this element.
		/// </summary>
        /// <param name="e">Mouse event arguments</param>
		/// <param name="adjustableArea">Area where we may want to adjust the cursor</param>
		/// <param name="captureMouseForElement">will contain a reference to ourselves if we 
		/// need to capture all future messages in MouseUp or MouseMove though this may be 
		/// overriden by people wanting to handle a dragging operation without a MouseUp.</param>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			EmbeddableUIElementBase initialElement = this.HighestLevelEmbeddableElement;
			// The args name the outermost embeddable element, so owners and edit mode act on the
			// element that the editor created.
			EmbeddableMouseDownEventArgs args = new EmbeddableMouseDownEventArgs( initialElement, false, e, false, false );

			EditorWithText editor = this.EditorWithText;			
			if ( editor.DisplaysTextBoxWhenInEditMode( this ) )
				editor.EnteringEditFromMouseClick = true;
			else
				editor.EnteringEditFromMouseClick = false;

			// The flag is reset before routing, so only an attempt made during this press counts.
			this.hasAttemptedEditMode = false;

			bool ret = this.OnMouseDown( args, adjustableArea, ref captureMouseForElement );

			// An attempt that ended outside edit mode, because it was cancelled or failed, means
			// the press is treated as handled and no second attempt is made.
			if( this.hasAttemptedEditMode && !IsInEditMode )
				return true;

			if( e.Button == MouseButtons.Left )
			{
				EditorWithText editor1 = this.Editor as EditorWithText;

				if( ! IsInEditMode )
				{
					// The cast to EditorWithText is not checked, so an editor of another type
					// would throw here.
					if( Owner.EnterEditModeOnClick( OwnerContext ) )
					{
						editor1.EnterEditMode( this.HighestLevelEmbeddableElement );

						if( editor1.IsInEditMode && editor1.ElementBeingEdited == this.HighestLevelEmbeddableElement )
						{
							// If the text box didn't get focus, give focus to the owner
							// control and exit edit mode if that fails.
							//
							if ( ! editor.TextBox.Focused )
							{
								Control control = this.HighestLevelEmbeddableElement.Owner.GetControl( this.HighestLevelEmbeddableElement.OwnerContext );
								// If neither the text box nor the owner control can take focus,
								// the editor exits edit mode with the changes applied, so it is
								// not left editing without keyboard focus.
								if ( control != null && ! control.Focus( ) )
									editor1.ExitEditMode( true, true );
							}
						}
					}
				}

				// Once edit mode was not entered, only the handlers' eat decision applies.
				if( false == args.EmbeddableElement.IsInEditMode )
					return args.EatMessage;

				bool displayDropDown = false;

				if( IsInEditMode 
					&& editor.IsDropDownList( Owner, OwnerContext )
					&& editor.DisplayDropDownListOnMouseDown( Owner, OwnerContext ) )
				{
					// The drop-down opens on the press only for a drop-down list that is
					// configured to open on mouse down. If it opens, the message is eaten so the
					// press does not also reach the text.
					displayDropDown = Editor.DropDown();
				}
			
				if( displayDropDown )
				{
					args.EatMessage = true;
				}
			
				return args.EatMessage;
			}

			return ret;
		}

		/// <summary>
        /// Returns true if the element displays the entire value of its underlying value. This can return false if a truncation occurred.
        /// </summary>
        public override bool IsDataFullyVisible
        {
            get
            {
				// A must-select-from-list owner always shows a complete value, so truncation is
				// never reported.
				bool mustSelectFromList = this.Owner.MustSelectFromList( this.OwnerContext );

				if ( mustSelectFromList )
					return true;

                return base.IsDataFullyVisible;
            }
        }

		#region Private Var

		private ColorBoxUIElement colorBoxUIElement;
		private bool hasAttemptedEditMode;

		#endregion Private Var
	}
}
