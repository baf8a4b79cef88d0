using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
    /// <summary>
    /// Embeddable UI Element for the option set editor.
    /// </summary>
    public class OptionSetEmbeddableUIElement : EmbeddableUIElementBase
    {
        #region Infrastructure

        /// <summary>
        /// Owner value seen at the last layout; OnBeforeDraw compares it by reference to tell when
        /// the layout must be rebuilt.
        /// </summary>
        private object		lastOwnerValue				= null;
		/// <summary>
		/// Guards against re-entering PositionChildElements while a layout is in progress, for
		/// example through the dirty and verify calls made during it.
		/// </summary>
		private bool		isInPositionChildElements	= false;
        
		private AppStyling.UIRole cachedOptionSetEditorItemRole;

        /// <summary>
        /// Creates an instance of the UIElement.
        /// </summary>
        /// <param name="parentElement">The parent UIElement.</param>
        /// <param name="owner">Embedding owner. The manager of of embeddable driving the UIElement.</param>
        /// <param name="editor">The editor used for performing the editing.</param>
        /// <param name="ownerContext">Owner specific data associated with the element. All EmbeddableUIElements
        /// for specified owner must have unique context. There can be an added item elements that may or may not
        /// have context in which case the owner should not call OnEnterEditMode for those elements and operate
        /// a special case.</param>
        /// <param name="includeEditElements">Whether edit mode specific information like Validators and prompts
        /// should be included.</param>
        /// <param name="reserveSpaceForEditElements">Whether prompts and validator buttons should be drawn.</param>
        /// <param name="drawOuterBorders">Whether or not to draw the area with borders.</param>
        /// <param name="isToolTip">Whether or not this is being used for element tooltip.</param>
        public OptionSetEmbeddableUIElement( UIElement parentElement,
            EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor,
            object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements,
            bool drawOuterBorders, bool isToolTip )
            : base( parentElement, owner, editor, ownerContext, includeEditElements,
            reserveSpaceForEditElements, drawOuterBorders, isToolTip )
        { }

        /// <summary>
        /// Retrieves the value list for the OptionSet
        /// </summary>
        internal IValueList GetValueList()
        {
            // In edit mode the value list is activated for this editor each time it is fetched.
            IValueList vl = null;

            // get the value list from the owner passing in this element's context.
            vl = this.Owner.GetValueList( this.OwnerContext );

            // if it is in edit mode and the value is a value list make sure that
            // it is activated.
            if ( vl != null && this.IsInEditMode )
                vl.Activate( this.OptionSetEditor );

            return vl;
        }

        /// <summary>
        /// Sets the selected item of the option set.
        /// </summary>
        /// <param name="selectedItemIndex">The index of the selected item</param>
        internal void SetSelectedItem( int selectedItemIndex )
        {
            IValueList vl = this.GetValueList( );

            if ( vl == null )
                return;

            // Make sure the check state of all of the other items in the set
            // are unchecked.
            OptionSetOptionButtonUIElement temp = null;
            // Every other child is cleared first so at most one option stays checked; the loop
            // treats the child position as the value list index.
            for ( int i = 0; i < this.ChildElements.Count; i++ )
            {
                if ( i != selectedItemIndex )
                {
                    temp = this.OptionElementFromIndex( i );
                    if ( temp != null && temp.CheckState != CheckState.Unchecked )
                        temp.CheckState = CheckState.Unchecked;
                }
            }

            // Set the current value of the embeddable data source
            // 
            this.Owner.SetEditorContext( this.OwnerContext, selectedItemIndex );

            // Tell the option set control to set the selected item
            //
            vl.SelectedItemIndex = selectedItemIndex;

            // Must force the child elements to get recreated.
            //
            this.DirtyChildElements( true );
            // Dirty and verify together so the options are rebuilt and checked against the new
            // selection at once rather than on the next paint.
            this.VerifyChildElements( true );
        }

        internal OptionSetEditor OptionSetEditor
        {
            get
            {
                return this.Editor as OptionSetEditor;
            }
        }

        /// <summary>
        /// Moves the focus to the next item.
        /// </summary>
        internal void IncrementFocus()
        {
            if ( this.ChildElements.Count == 0 )
                return;

            int oldIndex = this.FocusedIndex;

            // Wraps from the last item, or from no focus (-1), to the first item.
            if ( this.FocusedIndex == -1 || this.FocusedIndex >= this.ChildElements.Count - 1 )
                this.FocusedIndex = 0;
			else
                this.FocusedIndex++;			

            this.OptionElementFromIndex( this.FocusedIndex ).Invalidate();
            if ( oldIndex != -1 )
                this.OptionElementFromIndex( oldIndex ).Invalidate();
        }

        /// <summary>
        /// Moves the focus to the previous item.
        /// </summary>
        internal void DecrementFocus()
        {
            int oldIndex = this.FocusedIndex;

            // Wraps from the first item, or from no focus, to the last; with no children this
            // leaves -1, so nothing is invalidated.
            if ( this.FocusedIndex <= 0 )
                this.FocusedIndex = this.ChildElements.Count - 1; 
			else
                this.FocusedIndex--;
            
            if ( this.FocusedIndex > - 1 )
                this.OptionElementFromIndex( this.FocusedIndex ).Invalidate();

            if ( oldIndex != -1 )
                this.OptionElementFromIndex( oldIndex ).Invalidate();
        }		
        
        internal void ToggleFocusedElement()
        {
            // Don't toggle when read-only
            if (this.Owner != null && this.Owner.IsReadOnly(this.OwnerContext))
                return;

            // A negative focused index means no item has focus, so nothing is selected.
            if ( this.FocusedIndex >= 0 )
            {
                this.SetSelectedItem( this.FocusedIndex );

                //Dirty elements so the screen and statusbar can be updated (as well as valuelist)
                this.DirtyChildElements();
            }
        }

        /// <summary>
        /// Sets the focus index without child elements being dirtied.
        /// </summary>
        /// <param name="index">The index to set.</param>
        internal void SetFocusIndexNoDirty( int index )
        {
            this.OptionSetEditor.SetFocusIndexNoDirty( index );
        }

        /// <summary>
        /// Gets or sets the index of the focused item of the Option Set
        /// </summary>
        internal int FocusedIndex
        {
            get
            {
                return OptionSetEditor.FocusedIndex;
            }
            set
            {
                this.OptionSetEditor.FocusedIndex = value;
            }
        }

        #endregion Infrastructure

        #region  Base Overrides

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Don't allow image background to get resolved for an optionset editor.
            requestedProps &= ~AppearancePropFlags.ImageBackground;

            this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps);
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
			// At design time the base handling runs instead of raising the editor mouse-down
			// event.
			if ( null != this.Owner && this.Owner.DesignMode )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			bool retVal = this.RaiseMouseDownEvent( this, e, true );

			return retVal;
		}

        protected override void DrawFocus(ref UIElementDrawParams drawParams)
        {
            // The focus is drawn by the OptionSetOptionButtonUIElement instead.
        }

        internal void ResolveOptionElementAppearance(int index, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, OptionSetOptionButtonUIElement optionElem)
        {
            // Items never use the active appearance or background images, enabled or disabled.
            requestedProps &= ~AppearancePropFlags.ActiveAppearance;
            requestedProps &= ~AppearancePropFlags.ImageBackground;

            requestedProps &= ~AppearancePropFlags.ImageBackgroundDisabled;

            IValueList lsoValueList = this.GetValueList();

            // If we are currently displaying the value that the element in edit mode
            // holds in its current editor value then we need
            // to get the error image.
            //
            bool selected = lsoValueList != null && lsoValueList.SelectedItemIndex == index;
            // The validator error appearance is merged only into the selected item.
            if (selected)
            {
                ValidatorManager.MergeErrorAppearance(this, ref appearance, ref requestedProps);
            }

            ComponentRole componentRole = StyleUtilities.GetComponentRole(this.Owner, this.OwnerContext);

            ResolutionOrderInfo orderInfo;
            UIRole valueListItemRole = StyleUtilities.GetRole(componentRole, "ValueListItem", out orderInfo);
            UIRole optionSetEditorItemRole = StyleUtilities.GetRole(componentRole, "OptionSetEditorItem", out orderInfo);
            bool isHotTracked = optionElem != null && optionElem.IsHotTracked;

            // The order is control data, hot-tracked style, style before, item helper, style
            // after; since appearance resolution fills only still requested properties, earlier
            // steps win.
            if (orderInfo.UseControlInfo)
            {
                this.GetValueList().ResolveItemAppearance(
                    index,
                    ref appearance,
                    ref requestedProps,
                    null);
            }

            if (isHotTracked)
            {
                // The hot-tracked role state applies only while the style is in use and before the
                // normal states, so it takes precedence over them.
                if ( orderInfo.UseStyleBefore || orderInfo.UseStyleAfter )
                {
                    if ( optionSetEditorItemRole != null )
                    {
                        optionSetEditorItemRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );
                    }
                }
            }

            if (orderInfo.UseStyleBefore)
            {
                // They should be applied in the reverse order of the inheritance order, so OptionSetEditorItem first, then the
                // ValueListItem.
                if ( optionSetEditorItemRole != null )
                {
                    optionSetEditorItemRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
                }

                // Intentionally not getting the correct role state here
                //
                if ( valueListItemRole != null )
                {
                    valueListItemRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
                }
            }

            if (orderInfo.UseControlInfo)
            {
                this.ResolveItemAppearanceHelper(ref appearance, ref requestedProps, optionElem);
            }

            if (orderInfo.UseStyleAfter)
            {
                // They should be applied in the reverse order of the inheritance order, so OptionSetEditorItem first, then the
                // ValueListItem.
                if ( optionSetEditorItemRole != null )
                {
                    optionSetEditorItemRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
                }

                if ( valueListItemRole != null )
                {
                    valueListItemRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
                }
            }
        }

        // Merges in the OptionSetEditorItem role and the owner's item appearance.
        //
        private void ResolveItemAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, OptionSetOptionButtonUIElement optionElem)
        {
            ResolutionOrderInfo orderInfo;
            UIRole optionSetEditorItemRole = StyleUtilities.GetCachedRoleHelper(ref this.cachedOptionSetEditorItemRole, this.Owner, this.OwnerContext, "OptionSetEditorItem", out orderInfo);


            bool isHotTracked = optionElem != null && optionElem.IsHotTracked;

            if (isHotTracked)
            {
                if (orderInfo.UseStyleBefore || orderInfo.UseStyleAfter)
                {
                    if (optionSetEditorItemRole != null)
                        optionSetEditorItemRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);
                }
            }

            if (orderInfo.UseStyleBefore && optionSetEditorItemRole != null)
            {
                optionSetEditorItemRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
            }
            if (orderInfo.UseControlInfo)
            {
                this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Custom, false, "ItemAppearance");
            }

            if (orderInfo.UseStyleAfter && optionSetEditorItemRole != null)
            {
                optionSetEditorItemRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
            }

            if (orderInfo.UseControlInfo)
            {
                // Resolve the text appearance as well.
                // 
                this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Text, false);
            }
        }

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
			// Re-entrant calls return at once; the flag is cleared in the finally block even when
			// the value list is missing.
			if ( this.isInPositionChildElements )
				return;

			try
			{
				this.isInPositionChildElements = true;

				// Previous children are kept aside so buttons with the same value list index are
				// reused by GetOptionSetOptionButtonUIElement; a fresh collection is built below.
				UIElementsCollection oldElements = this.childElementsCollection;

				if ( null != this.childElementsCollection )
					this.childElementsCollection = null;

				IValueList vl = this.GetValueList();

				if ( vl == null )
					return;
			
				int currentRow			= 0;              		// Index of the item that starts the current column
				int totalColWidth		= 0;                    // Left position of the current column
				Size preferredSize		= new Size( 0, 0 );

				// Option Element being positioned
				OptionSetOptionButtonUIElement btn = null;

				// Use the cached graphics for measuring text
				Graphics g = this.Owner.GetCachedGraphics(this.OwnerContext);

				// If the same item shows up more than say 2 or 3 times then there is something wrong. We
				// need to break the endless loop.
				// 
				int lastIndex = -1;
				// Counts repeated passes over the same index; after more than two the loop stops
				// to avoid running forever.
				int numTimesSameItemAdded = 0;

                int maxColumnWidth = 0;
                int minColumnWidth = 0;

                if (null != this.OptionSetEditor)
                {
                    maxColumnWidth = this.OptionSetEditor.MaxColumnWidth;
                    minColumnWidth = this.OptionSetEditor.MinColumnWidth;
                }

				Control control = this.Control;
				Rectangle rectInsideBorders = this.RectInsideBorders;
				int maxItemRight			= 0;                    // right-most position of the items positioned so far

				bool foundItemWithMatchingValue	= false;
				bool isActuallyNull				= false;
				int selectedItemIndex			= -1;

				// Item count read once, so items added during layout are not placed in this pass.
				int valueListItemCount = vl.ItemCount;
				for ( int i = 0; i < valueListItemCount; i++ )
				{
					bool preselected = false;

					if ( lastIndex == i )
						numTimesSameItemAdded++;
					else
						numTimesSameItemAdded = 0;
 
					if ( numTimesSameItemAdded > 2 )
						break;

					lastIndex = i;

					// Resolve the ValueListItem's appearance so that we can use the image...
					AppearanceData vliAppearance = new AppearanceData();
					AppearancePropFlags vliRequestedProperties = AppearancePropFlags.AllRender;

					vl.ResolveItemAppearance( i, ref vliAppearance, ref vliRequestedProperties, this.GetComponentRole() ); 

					this.ResolveItemAppearanceHelper(ref vliAppearance, ref vliRequestedProperties, null);

					object data = null;

					// Only the element being edited uses the editor's current value; otherwise the
					// owner value converted for the editor is used.
					if ( this.Editor.IsInEditMode && this.Editor.ElementBeingEdited == this )
					{
						OptionSetEditor optionSetEditor = this.Editor as OptionSetEditor;

						// Use the value of the editor after applying the edit mask.
						// 
						if ( null != optionSetEditor )
							data = optionSetEditor.CurrentValue;
						else
							data = this.Editor.Value;

						// Grab the selected item index
						selectedItemIndex = vl.SelectedItemIndex;

						bool valueWasNull = data == null || data == System.DBNull.Value;
						// A null or DBNull value counts as truly null only when nothing is
						// selected, and then no item is preselected.
						isActuallyNull = valueWasNull && selectedItemIndex == -1;
					}
					else
					{
						data = this.Editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext );

						// Save this out for the next time
						this.lastOwnerValue = data;

						object context = this.Owner.GetEditorContext( this.OwnerContext );
						if ( context != null && context is int )
						{
							selectedItemIndex = (int) context;
							// A stored editor context past the end of the list is treated as no
							// selection.
							selectedItemIndex = selectedItemIndex >= vl.ItemCount ? -1 : selectedItemIndex;
						}
					}

					bool wasSelectedItemFound = true;

					// The stored selected index wins when its value still equals the current
					// value, so duplicate values check the chosen item and not the first match;
					// otherwise the first item with an equal value is checked.
					if ( !foundItemWithMatchingValue && !isActuallyNull )
					{
						object valueListValue = selectedItemIndex == -1 ? null : vl.GetValue( selectedItemIndex );
						if ( selectedItemIndex > -1 )
						{
							if ( ( valueListValue == null && data == null )
								|| ( valueListValue == System.DBNull.Value && data == System.DBNull.Value )
								|| ( valueListValue != null && valueListValue.Equals( data ) ) )
							{
								if ( selectedItemIndex == i )
								{
									preselected = true;
									foundItemWithMatchingValue = true;
								}

								// The stored selection matched, so the value scan is skipped for
								// every later item as well.
								wasSelectedItemFound = false;
							}
						}

						if ( wasSelectedItemFound )
						{
							valueListValue = vl.GetValue( i );
							if ( ( valueListValue == null && data == null )
								|| ( valueListValue == System.DBNull.Value && data == System.DBNull.Value )
								|| ( valueListValue != null && valueListValue.Equals( data ) ) )
							{
								preselected = true;
								foundItemWithMatchingValue = true;
							}
						}
					}
				
					btn = this.GetOptionSetOptionButtonUIElement( oldElements, vl.GetText( i ), 
						(System.Drawing.Image)vliAppearance.Image, preselected, i );

					// Take into account the image transparent color
					Color imageTransparentColor = this.Owner.GetImageTransparentColor( this.OwnerContext );

					// A non-transparent owner colour is mapped to transparent in the image;
					// otherwise the map is cleared so a map from an earlier layout is not kept.
					if ( imageTransparentColor != Color.Transparent )
					{
						ColorMap[] map = new ColorMap[1];
						map[0] = new ColorMap();
						map[0].NewColor = Color.Transparent;
						map[0].OldColor = imageTransparentColor;

						// Assign to the image element's ColorMaps
						btn.ImageElement.ColorMaps = map;
					}
					else
					{
						// Need to null out the last color map so the initial clone is returned
						btn.ImageElement.ColorMaps = null;
					}

					btn.ImageAlign = ResolveImageAlignment(vliAppearance);

                    btn.TextIndentation = this.OptionSetEditor.TextIndentation;

					// A font created from the appearance is disposed after measuring; with no font
					// data the control font is used instead.
					Font font = vliAppearance.FontData.CreateFont(control.Font);
					if (null != font)
					{
						preferredSize = btn.GetPreferredSize( font, true, g, maxColumnWidth, minColumnWidth );

						font.Dispose();
					}
					else
					{
						preferredSize = btn.GetPreferredSize( control.Font, true, g, maxColumnWidth, minColumnWidth );
					}


					Rectangle elementRect;

					// Runs at most twice: once in the current column, then again at the top of a
					// new column when the item would pass the bottom edge; an item that starts a
					// column is always kept even if it is too tall.
					while ( true )
					{
						elementRect = new Rectangle( );
						elementRect.Size = preferredSize;

						// Add the horizontal item spacing.
						//
						elementRect.Width += this.OptionSetEditor.HorizontalItemSpacing;

						// Business logic to determine where to place element
						if ( i == currentRow )
						{
							// Use the item origin to reposition the sub elements.
							//
							if (0 == i)
								elementRect.Location = new Point( rectInsideBorders.Left + this.OptionSetEditor.ItemOrigin.X, rectInsideBorders.Top + this.OptionSetEditor.ItemOrigin.Y );
							else
							{
								// New columns start at the right edge of all items placed so far,
								// offset by the item origin.
								int totalWidth = totalColWidth - rectInsideBorders.Left;

								elementRect.Location = new Point( rectInsideBorders.Left + this.OptionSetEditor.ItemOrigin.X + totalWidth, rectInsideBorders.Top + this.OptionSetEditor.ItemOrigin.Y );
							}
						}
						else  // Continue below the previous item in the current column
						{
							// Continues below the previous item, taking the left edge of the last
							// child added.
							elementRect.Location = new Point( OptionElementFromIndex( this.ChildElements.Count - 1 ).Rect.Left , OptionElementFromIndex( i - 1 ).Rect.Bottom );
						}

						// Stop when the item fits or when it already starts a column
						if ( elementRect.Bottom <= rectInsideBorders.Bottom || i == currentRow )
							break;

						// Start a new column to the right of the items positioned so far
						totalColWidth			= maxItemRight;
						currentRow				= i;
					}

					elementRect.Height += this.OptionSetEditor.VerticalItemSpacing;

					// Items that overrun the right edge are trimmed to end 2 pixels inside it;
					// e.g. a right edge 10 past the border shrinks the width by 12.
					int dif = elementRect.Right - rectInsideBorders.Right;
					if ( dif > 0 )
						elementRect.Width -= dif + 2;

					btn.Rect = elementRect;

                    Rectangle btnRect = btn.Rect;

					if (maxItemRight < btnRect.Right )
						maxItemRight = btnRect.Right;

					// An item that starts beyond the right edge ends the layout; it and every
					// later item are left out.
					if (btnRect.Left > rectInsideBorders.Right)
					{
						btn = null;
						break;
					}

					this.ChildElements.Add( btn );
				}

				// The graphics is cached, and will be released by the owner
				if ( null != g )
					this.Owner.ReleaseCachedGraphics(g);

				// Hotkey prefixes are shown or hidden by the keyboard cue setting when the owner
				// wants them; otherwise the prefix character is drawn as plain text.
				bool showHotkeyPrefix = this.Owner.ShowHotkeyPrefix(this.OwnerContext);

				// Get rid of the old elements
				this.VerifyChildElements( true );

				foreach ( UIElement elem in this.ChildElements )
				{
					OptionSetOptionButtonUIElement objElement = (OptionSetOptionButtonUIElement)elem;

					if ( null != objElement )
					{
						TextUIElementBase textElem = objElement.GetDescendant(typeof(TextUIElementBase)) as TextUIElementBase;

                        bool showKeyboardCues = this.Owner.ShowKeyboardCues(this.OwnerContext);

						if (showHotkeyPrefix)
							textElem.HotkeyPrefix = showKeyboardCues ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.Hide;
						else
							textElem.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;

						// Multiline editing support
						//
						textElem.MultiLine = true;

                        // Text wraps only when column widths are set, matching the wrapped
                        // measurement in GetPreferredSizeHelper.
                        if ( 0 < maxColumnWidth || 0 < minColumnWidth )
                            textElem.WrapText = true;
					}
				}
			}
			finally
			{
				this.isInPositionChildElements = false;
			}
        }

		/// <summary>
		/// A horizontal alignment other than centre or right maps to left, and a vertical alignment
		/// other than top or bottom maps to middle.
		/// </summary>
		private static ContentAlignment ResolveImageAlignment( AppearanceData appearance )
		{
			switch ( appearance.ImageHAlign )
			{
				case HAlign.Center:
					if ( appearance.ImageVAlign == VAlign.Top )
						return ContentAlignment.TopCenter;
					else if ( appearance.ImageVAlign == VAlign.Bottom )
						return ContentAlignment.BottomCenter;
					else
						return ContentAlignment.MiddleCenter;
				case HAlign.Right:
					if ( appearance.ImageVAlign == VAlign.Top )
						return ContentAlignment.TopRight;
					else if ( appearance.ImageVAlign == VAlign.Bottom )
						return ContentAlignment.BottomRight;
					else
						return ContentAlignment.MiddleRight;
				default:
					if ( appearance.ImageVAlign == VAlign.Top )
						return ContentAlignment.TopLeft;
					else if ( appearance.ImageVAlign == VAlign.Bottom )
						return ContentAlignment.BottomLeft;
					else
						return ContentAlignment.MiddleLeft;
			}
		}

        /// <summary>
        /// Returns an OptionSetOptionButtonUIElement given the specified parameter.
        /// </summary>
        private OptionSetOptionButtonUIElement GetOptionSetOptionButtonUIElement( UIElementsCollection oldElements, 
            string text, Image image, bool pressed, int ValueListIndex )
        {
            OptionSetOptionButtonUIElement btn = null;

            if ( oldElements != null )
            {
                for ( int i = 0; i < oldElements.Count; i++ )
                {
                    if ( null != oldElements[i] )
                    {
                        btn = (OptionSetOptionButtonUIElement)oldElements[i];
                        if ( null != btn && btn.ValueListIndex == ValueListIndex )
                        {
                            // The reused element is removed from the old collection so it cannot
                            // be matched twice.
                            oldElements[i] = null;
                            btn.Text = text;
                            btn.InternalSetImage( image );

                            if ( pressed )
                            {
                                btn.CheckState = CheckState.Checked;
                            }
                            else
                                btn.CheckState = CheckState.Unchecked;

                            return btn;
                        }
                    }
                }
            }

            // Create new one and return it
            btn = new OptionSetOptionButtonUIElement( this, ValueListIndex );
            btn.Text = text;

            btn.InternalSetImage( image );

            if ( pressed )
                btn.CheckState = CheckState.Checked;
            else
                btn.CheckState = CheckState.Unchecked;

            return btn;
        }

        /// <summary>
        /// Returns the OptionSetOptionButtonElement from the specified position in its
        /// ChildElements collection.
        /// </summary>
        private OptionSetOptionButtonUIElement OptionElementFromIndex( int index )
        {
            return this.ChildElements[ index ] as OptionSetOptionButtonUIElement;
        }

        /// <summary>
        /// Called by the before UIElement.Draw is called.
        /// </summary>
        protected override void OnBeforeDraw( )
        {
			if ( null != this.Owner && !this.IsInEditMode )
			{
                object ownerValue = 
                    this.Editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext );

                // Reference comparison, so a value equal but not identical (for example a boxed
                // number) also rebuilds the layout; it is skipped while a layout is already in
                // progress.
                if (ownerValue != this.lastOwnerValue && !this.isInPositionChildElements)
				{
                    this.lastOwnerValue = ownerValue;

					this.childElementsCollectionDirty = true;
				}
			}

			base.OnBeforeDraw( );
        }

        /// <summary>
        /// Gets a value indicating whether or not the element draws its own background.
        /// </summary>
        protected override bool ClipSelf
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether or not the child elements of this element should be clipped to this element's rectangle.
        /// </summary>
        protected override bool ClipChildren
        {
            get { return true; }
        }

        #endregion Base Overrides
    }
}
