using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// UIElement used for the pieces that make up a UltraOptionSet control.
    /// </summary>
    public class OptionSetOptionButtonUIElement : OptionButtonWithImageUIElement
    {
        /// <summary>
        /// Needed to sync up 'hotness' and calculation of where to apply the themes
        /// </summary>
        private int valueListIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionSetOptionButtonUIElement"/> class.
		/// </summary>
		/// <param name="parent">The associated parent element.</param>
		/// <param name="valueListIndex">The index of the value corresponding to the item in the OptionSetEditor.</param>
        public OptionSetOptionButtonUIElement(UIElement parent, int valueListIndex)
            : base(parent)
        {
            this.valueListIndex		= valueListIndex;
        }

        private OptionSetEmbeddableUIElement OptionSetEmbeddableUIElement
        {
            get
            {
                return this.parentElement as OptionSetEmbeddableUIElement;
            }
        }
        
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            this.OptionSetEmbeddableUIElement.ResolveOptionElementAppearance(this.valueListIndex, ref appearance, ref requestedProps, this);
			
		}

        /// <summary>
		/// Processes a mouse click in the the UIElement.
		/// </summary>
        /// <remarks>
        /// <p class="note"> This method will only be called if the element was in the dirty state during mouse down. </p>
        /// </remarks>
        protected internal override void OnClick( )
		{
            // Only a left-button click moves focus and selects; focus moves even when the owner is
            // read-only.
            if (this.leftButtonDown)
            {
                OptionSetEmbeddableUIElement parent = this.OptionSetEmbeddableUIElement;

                parent.SetFocusIndexNoDirty(this.valueListIndex);

                if (parent.Owner == null || !parent.Owner.IsReadOnly(parent.OwnerContext))
                {
                    // Clicking an already checked item does not select it again, so the owner
                    // value is not set once more.
                    if (this.CheckState != CheckState.Checked)
                    {
                        this.OptionSetEmbeddableUIElement.SetSelectedItem(this.valueListIndex);
                    }
                }
            }

            base.OnClick();
		}
        
		/// <summary>
		/// Called when the mouse is down over the element.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		/// <param name="adjustableArea">True if the mouse down was over an area that will invoke special behavior, like show as splitter.</param>
		/// <param name="captureMouseForElement">Out parameter that specifies the element to send the remaining mouse events to. If set to null, no one receives the mouse events.</param>
		/// <returns>True if the event should be canceled.</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			OptionSetEmbeddableUIElement parent = this.OptionSetEmbeddableUIElement;

			bool retVal = parent.RaiseMouseDownEvent( this, e,true );

			// Base mouse-down handling runs only in edit mode; the editor event is always raised.
			if ( parent.IsInEditMode )
				base.OnMouseDown( e,adjustableArea,ref captureMouseForElement );

			return retVal;
		}

        protected override bool DrawsFocusRect
        {
            get
            {
                OptionSetEmbeddableUIElement parent = this.OptionSetEmbeddableUIElement;

                if (parent.FocusedIndex == this.valueListIndex)
                {
                    // The focus rectangle is drawn only for the focused item while this set is
                    // being edited.
                    if (parent == parent.Editor.ElementBeingEdited || parent == parent.OptionSetEditor.ElementBeingEdited)
                        return true;   
                }

                return false;
            }
        }

        protected override void DrawFocus(ref UIElementDrawParams drawParams)
        {
            // Draw it only around the text
			TextUIElement textElement = this.GetDescendant( typeof( TextUIElement ) ) as TextUIElement;
			if ( textElement != null )
			{
                // The focus rectangle surrounds the text area only, not the glyph or image.
                Rectangle focusRect = textElement.TextArea;
                drawParams.DrawFocusRectangle(focusRect);
			}
        }

		#region New Drawing Methods

		/// <summary>
		/// Initializes the element with the value list index.
		/// </summary>
		/// <param name="valueListIndex">The value list index.</param>
		/// <remarks>
		/// <p class="note"><b>This method is only meant to be used when you need to change the value list index dynamically.</b></p>
		/// </remarks>
		public void Initialize( int valueListIndex )
		{
			this.valueListIndex = valueListIndex;
		}

		/// <summary>
		/// Returns the index of the value in the corresponding value list.
		/// </summary>
		/// <value>The index of the value list corresponding to the item displayed in the option set.</value>
		internal int ValueListIndex
		{
			get
			{
				return this.valueListIndex;
			}
		}

        /// <summary>
        /// Processes a mouse up in the the UIElement. This method will only be called if the element was in the dirty state during mouse down.
        /// </summary>
        /// <param name="e">Mouse information</param>
        /// <returns>True if the event should be canceled</returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left )
				this.OptionSetEmbeddableUIElement.SetFocusIndexNoDirty( this.valueListIndex );
			
			return base.OnMouseUp( e );
		}


        /// <summary>
        /// Gets the UIElement context for the element
        /// </summary>
        /// <param name="type">The type of the context object to return</param>
        /// <param name="checkParentElementContexts">A boolean value indicating if the parent elements context should be returned if no user context is found</param>
		public override object GetContext( System.Type type, bool checkParentElementContexts )
		{
			// A null type, ValueListItem, or a base type of it returns the value list item, and
			// returns null for a null item or a failing lookup rather than falling back to the
			// base context.
			if ( type == null || typeof( ValueListItem ) == type || typeof( ValueListItem ).IsSubclassOf( type ) )
			{
                ValueList valueList = (this.OptionSetEmbeddableUIElement.GetValueList() as ValueList);
                if (valueList != null)
                {
					try
					{
                        ValueListItem item = valueList.ValueListItems[this.valueListIndex];
						if ( item != null )
							return item;

						return null;
					}
					catch {}
				}
			}
			else if ( typeof( int ) == type || typeof(long) == type )
				return this.valueListIndex;

			return base.GetContext (type, checkParentElementContexts);
		}

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return this.GetUIRole( "OptionSetEditorItem" );
			}
		}

		#endregion New Drawing Methods
    }
}
