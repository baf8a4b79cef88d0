using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	#region ValueListItemUIElement

	/// <summary>
	/// The UIElement representing a value list item element.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// <b>Note: </b> the ValueListItemUIElement should implement Accessible object and should be visible in new Microsoft
	/// IAccessible Accessibility tools. It is implemented as a nested class inside this class.
	/// </p>
	/// <p class="body">
	/// Note, both value list and grid cell drop down value list use the same type of elements. So the ValueList and Cell
	/// properties will not be both instantiated at the same time. One will be instantiated based on the dropdown based on
	/// who populated the dropdown originally.
	/// </p>
	/// </remarks>
	/// <seealso cref="ValueListItemImageUIElement"/>
	/// <seealso cref="ValueListItemCheckBoxUIElement"/>
	public class ValueListItemUIElement : UIElement
	{
		#region Nested Data Structures

		/// <summary>
		/// Internal class implementing AccessibleObject for ValueListUIElement.
		/// </summary>
		protected class ValueListItemUIElementAccessibleObject : UIElementAccessibleObject
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			public ValueListItemUIElementAccessibleObject( ValueListItemUIElement valueListItemUIElement )
				: base( valueListItemUIElement, AccessibleRole.ListItem )
			{
			}

			// Added IsCheckedBox property so we can easily determine whether the value list item has 
			// a checkbox drawn for it.
			//
			private bool IsCheckedBox
			{
				get
				{
					// This is true only when the owning list is a ValueList with a check style
					// other than None. A plain item without a list yields false.
					ValueListItem valueListItem = null != this.ValueListItem ? this.ValueListItem : null;
					ValueList valueList = null != valueListItem ? valueListItem.ValueList as ValueList : null;

					return null != valueList && CheckStyle.None != valueList.CheckBoxStyle;
				}
			}

			/// <summary>
			/// Returns the <see cref="ValueListItemUIElement"/> instance associated that is associated with 
			/// this accessible object.
			/// </summary>
			public ValueListItemUIElement ValueListItemUIElement
			{
				get
				{
					return this.UIElement as ValueListItemUIElement;
				}
			}

			/// <summary>
			/// Returns the <see cref="Infragistics.Win.ValueListItem"/> associated with this accessible object.
			/// </summary>
			public ValueListItem ValueListItem
			{
				get
				{
					ValueListItemUIElement valueListItemUIElement = this.ValueListItemUIElement;
					return null != valueListItemUIElement ? valueListItemUIElement.ValueListItem : null;
				}
			}

			/// <summary>
			/// Gets or sets the friendly name used for this object.
			/// </summary>
			public override string Name
			{
				get
				{
					// An explicitly set name takes precedence. Otherwise the item's display text
					// is used, and this throws if the element has no item.
					if ( null != base.Name )
						return base.Name;

					return this.ValueListItem.DisplayText;
				}

				set							{ base.Name = value; }
			}
			
			/// <summary>
			/// Overridden. Returns the role of the item.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					// If this value list item has a check box associated with it then return CheckButton role.
					//
					if ( this.IsCheckedBox )
						return AccessibleRole.CheckButton;

					return base.Role;
				}
			}

			/// <summary>
			/// Get the accessibility state for the AccessibleObject.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					// Every item reports Selectable. The hot-tracked item additionally reports
					// Focused and Selected, so a screen reader follows the mouse highlight rather
					// than the committed selection.
					AccessibleStates state = AccessibleStates.Selectable;					
				
					// Check if it's hot. If so, set Focused and Selected state
					ValueListItem valueListItem = this.ValueListItem;
					if ( null != valueListItem && null != valueListItem.ValueList && null != valueListItem.ValueList.DropDown )
					{
						// HighlightItemIndex is compared with the element's ListIndex, so both
						// must count positions in the same drop-down list.
						if ( valueListItem.ValueList.DropDown.HighlightItemIndex == this.ValueListItemUIElement.ListIndex )
							state |= AccessibleStates.Focused | AccessibleStates.Selected;

						// Check if this list item is checked or not and set the Checked state appropriately.
						//
						if ( this.IsCheckedBox )
						{
							if ( System.Windows.Forms.CheckState.Checked == valueListItem.CheckState )
								state |= AccessibleStates.Checked;
							else if ( System.Windows.Forms.CheckState.Indeterminate == valueListItem.CheckState )
								state |= AccessibleStates.Mixed;
						}
					}						

					return state;
				}
			}
		}

		#endregion // Nested Data Structures

		#region Private Variables

		private ValueListItem valueListItem;
		private ValueListDropDown valueListDropDown = null;
		private bool isMouseOver = false;

		// Added isMruItem variable. This tells us whether this item is an MRU item and will
		// be used in drawing a special border around the particular element.
		// 
		private bool isMruItem = false;
		/// <summary>
		/// -1 marks an element that has not yet been given a list index.
		/// </summary>
		private int listIndex = -1;

		/// <summary>
		/// Stores whether this element was drawn by owner.
		/// </summary>
		private bool isOwnerDrawn = false;

		/// <summary>
		/// Cached <see cref="AccessibleObject"/> associated with this element.
		/// </summary>
		private AccessibleObject accessibleObject = null;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">
		/// The parent element. i.e. <see cref="ValueListItemContainerUIElement"/>
		/// </param>
		/// <param name="valueListItem">
		/// The <see cref="Infragistics.Win.ValueListItem">ValueListItem</see> this element will represent.
		/// </param>
		/// <param name="isMruItem">
		/// True if this item is an MRU item
		/// </param>
		/// <param name="listIndex">
		/// Index into the items collection.
		/// </param>
		public ValueListItemUIElement( ValueListItemContainerUIElement parent, ValueListItem valueListItem, bool isMruItem, int listIndex ) : base( parent )
		{
			// Reused elements go through Initialize instead of the constructor. Every per-item
			// field must therefore be reset there.
			this.Initialize( valueListItem, isMruItem, listIndex );
		}

		#endregion // Constructor

		#region Initialize

		/// <summary>
		/// Initializes the item element with the data specified and resets the attributes to default value.
		/// </summary>
		public void Initialize( ValueListItem valueListItem, bool isMruItem, int listIndex )
		{
			this.valueListItem = valueListItem;
			this.PrimaryContext = this.valueListItem;

			this.isMruItem = isMruItem;
			
			this.listIndex = listIndex;

			// The owner-draw flag is reset on every re-initialisation. A reused element would
			// otherwise skip its default drawing for the new item.
			this.isOwnerDrawn = false;
		}

		#endregion // Initialize

		#region Methods

		#region ValueListItem

		/// <summary>
		/// The <see cref="Infragistics.Win.ValueListItem">ValueListItem</see> this element is for.
		/// </summary>
		public ValueListItem ValueListItem
		{ 
			get { return this.valueListItem; }
		}

		#endregion // ValueListItem

		#region ValueList

		/// <summary>
		/// The <see cref="Infragistics.Win.ValueList"/> the item belongs to.
		/// </summary>
		public ValueList ValueList
		{
			get{ return this.valueListItem.ValueList; }
		}

		#endregion // ValueList

		#region ValueListDropDown

		// Need a way to get to the control (ie the value list drop down) so we can check for 
		// MRU items.
		// 
		internal ValueListDropDown ValueListDropDown
		{
			get
			{
				if ( null == this.valueListDropDown )
					this.valueListDropDown = this.Control as ValueListDropDown;

				return this.valueListDropDown;
			}
		}

		#endregion // ValueListDropDown

		#region IsHotTracking

		/// <summary>
		/// Returns true if the mouse is over the area of the item.
		/// </summary>
		public bool IsHotTracking
		{
			get { return this.isMouseOver; }
		}

		#endregion // IsHotTracking

		#region IsMruItem

		/// <summary>
		/// Gets a value indicating whether this item is a recently used item, i.e., whether this item has been <see cref="ValueListItem.SelectedItem">selected</see> 
		/// within the current session.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Recently used items have a special <see cref="ValueListItem.Appearance"/> associated with it if 
		/// <see cref="ValueListItem.SelectionAppearanceStyle"/> property is set to Style2.
		/// </p>
		/// <p class="body">
		/// Also recently used items are shown at the top of the list with a seperator displayed between recently 
		/// used items and the rest of the items.
		/// </p>
		/// </remarks>
		public bool IsMruItem
		{
			get { return this.isMruItem; }
		}

		#endregion // IsMruItem

		#region ListIndex

		/// <summary>
		/// Gets the index of this value list item in the <see cref="ValueList.ValueListItems"/> collection.
		/// </summary>
		public int ListIndex
		{
			get
			{
				return this.listIndex;
			}
		}

		#endregion // ListIndex

		#region FireDrawValueListItemHelper

		private bool FireDrawValueListItemHelper( UIElementDrawParams drawParams )
		{
			bool retVal = false;
			
			ValueListDropDown dropDown = this.ValueListDropDown;

			// Returns false, so default drawing happens, when the element is detached from a
			// drop-down or list.
			if ( null == dropDown || null == this.valueListItem || null == this.valueListItem.ValueList )
				return false;

			AppearanceData itemAppearance = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			// The fully resolved appearance is passed to the event, so owner drawing sees the same
			// colours default drawing would use.
			this.InitAppearance( ref itemAppearance, ref requestedProps );

			bool highlighted = dropDown.HighlightItemIndex == this.listIndex;

			// The hot-tracked item is reported as Selected to owner-draw handlers. All other items
			// get None.
			System.Windows.Forms.DrawItemState drawItemState = highlighted 
				? DrawItemState.Selected : DrawItemState.None;
				
			System.Windows.Forms.DrawItemEventArgs drawItemArgs =
				new System.Windows.Forms.DrawItemEventArgs( 
				drawParams.Graphics, dropDown.Font, drawParams.ElementDrawingRect,
				this.listIndex, drawItemState, itemAppearance.ForeColor, itemAppearance.BackColor );

			DrawValueListItemEventArgs e = new DrawValueListItemEventArgs( 
				drawItemArgs, this.valueListItem, itemAppearance, ref drawParams );

            // If the check box style is not none, then offset the bounds of the drawing area within
            // the item because by default we will draw the checkbox and the text in the item.
            // 
            ValueList valueList = this.valueListItem.ValueList;
            if ( null != valueList && CheckStyle.None != valueList.CheckBoxStyle )
            {
                Rectangle itemRect = this.RectInsideBorders;
                Rectangle checkBoxRect = valueList.ItemMetrics.GetCheckBoxRect( ref itemRect );
                // Both rectangles are converted with AdjustForDrawing into the coordinate space of
                // drawParams.Graphics before the handler gets them.
                drawParams.AdjustForDrawing( ref checkBoxRect );
                drawParams.AdjustForDrawing( ref itemRect );

                e.CheckBoxBounds = checkBoxRect;
                e.TextAndImageAreaBounds = itemRect;
            }

			// fire the DrawValueListItem event
			//
			this.ValueList.FireDrawValueListItem( e );

			// If they set the DoDefaultDrawing property to false don't perform
			// any drawing.
			//
			retVal = !e.DoDefaultDrawing;

			return retVal;
		}		

		#endregion // FireDrawValueListItemHelper

		#endregion // Methods

		#region Base Class Overrides

        #region BorderStyle

        /// <summary>
        /// Border sides for the ui element.
        /// </summary>
        public override Border3DSide BorderSides
		{
			get
			{
				// Unlike BorderStyle below, this getter does not check for a null item.
				return ValueListItem.BorderSides;
			}
		}

		/// <summary>
		/// Returns or sets the border style
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( null == this.ValueListItem )
					return UIElementBorderStyle.None;

				return this.ValueListItem.BorderStyle;
			}
		}

        /// <summary>
        /// Overrides base class to not draw borders if we drew the item (HighlightItem event).
        /// </summary>
        /// <param name="drawParams"></param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
            // An owner-drawn item gets no borders at all, including the hot-tracking borders
            // below.
            if ( this.isOwnerDrawn )
                return;

            ValueList valueList = this.ValueList;
			IValueListOwner owner = valueList != null ? valueList.Owner : null;

            if ( owner != null )
            {
                // Hot tracking here follows the drop-down's highlight index, not isMouseOver. It
                // also covers keyboard highlight.
                bool isHotTracking = this.ValueListDropDown != null && this.ValueListDropDown.HighlightItemIndex == this.ListIndex;

                switch ( owner.DisplayStyle )
                {
                    case EmbeddableElementDisplayStyle.Office2007:
                    {
                        if ( isHotTracking )
                            DrawUtility.DrawOffice2007RibbonButtonBorders( ref drawParams, UIElementButtonState.MouseOver, true );

                        // In these display styles only the hot item gets a button-style border,
                        // and non-hot items get none. The base border is never drawn for them.
                        return;
                    }
                    case EmbeddableElementDisplayStyle.ScenicRibbon:
                    {
                        if ( isHotTracking )
                            DrawUtility.DrawScenicRibbonButtonBorders( ref drawParams, UIElementButtonState.MouseOver );

                        return;
                    }
                    case EmbeddableElementDisplayStyle.Office2010:
                    {
                        if ( isHotTracking )
                            DrawUtility.DrawOffice2010ButtonBorders( ref drawParams, UIElementButtonState.MouseOver, true );

                        return;
                    }
                    case EmbeddableElementDisplayStyle.Office2013:
					{
						if ( isHotTracking )
							DrawUtility.DrawOffice2013ButtonBorders( ref drawParams, UIElementButtonState.MouseOver, true );

                        return;
                    }
                }
            }

            base.DrawBorders( ref drawParams );
        }
		
		#endregion // BorderStyle
		
		#region InitAppearance

		/// <summary>
		/// Overridden. Initializes the appearance of the item.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// get the drop down
			//
			ValueListDropDown dd = this.ValueListDropDown;

			ValueListDropDownAppearanceManager appearanceManager = dd.AppearanceManager;

			// get the item appearance and properties
			//
			appearanceManager.ResolveValueListItemAppearance( this, ref appearance, requestedProps );

			// clear the requested props so that base class won't try to anymore
			requestedProps = AppearancePropFlags.None;
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Overridden. Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldChildElements = this.ChildElements;

			// As in the container, old children are kept for reuse and the collection is rebuilt
			// from scratch.
			childElementsCollection = null;

			ValueListDropDown dd = this.ValueListDropDown;
			ValueList valueList = dd.ValueList;
			ValueListItemMetrics metrics = valueList.ItemMetrics;
			IValueListOwner owner = valueList.Owner;
			Rectangle rect = this.RectInsideBorders;

			string formattedTextString = string.Empty;
			bool formattedTextElement = dd.ShouldItemsUseFormattedTextElement( out formattedTextString );

			AppearanceData itemAppearance = new AppearanceData();

			// Only image and text properties are resolved here, since layout needs only the image
			// and the alignments.
			AppearancePropFlags requestedProps = 
				ValueListDropDownAppearanceManager.ImagePropFlags | 
				ValueListDropDownAppearanceManager.TextPropFlags;

			this.InitAppearance( ref itemAppearance, ref requestedProps );

			Rectangle tmpRect = rect;

			ValueListDisplayStyle displayStyle = valueList.DisplayStyle;

            ValueListDropDown.CheckBoxInfo check = valueList.CheckBoxInfo;
 
            // draw the check box if any
            //
            // Make sure there is a check style set. Otherwise don't draw the check box.
            // 
            if ( null != check && CheckStyle.None != check.Style )
            {
                Size checkSize = check.Size;
                // GetCheckBoxRect also takes the check box area out of tmpRect, so the image and
                // text are placed after it.
                Rectangle checkRect = metrics.GetCheckBoxRect( ref tmpRect );

                ValueListItemCheckBoxUIElement checkElem =
                    UIElement.ExtractExistingElement( oldChildElements,
                    typeof ( ValueListItemCheckBoxUIElement ), true )
                    as ValueListItemCheckBoxUIElement;

                if ( null == checkElem )
                    checkElem = new ValueListItemCheckBoxUIElement( this );

                checkElem.CheckState = this.valueListItem.CheckState;

                // Use the CheckStyle as opposed to the check state to determine whether the ThreeState
                // property should be true or false. Because otherwise if the check state is set to Indeterminate
                // the check box will appear to be in Unchecked state.
                // 
                checkElem.ThreeState = CheckStyle.TriState == check.Style;

                checkElem.Rect = checkRect;
                this.ChildElements.Add( checkElem );
            }

            // Layout order is check box, then image, then text. Each one narrows tmpRect for the
            // next.
            if ( valueList.DisplayPicture )
            {
                Image image = itemAppearance.GetImage( null != owner ? owner.ImageList : null );

                if ( null != image )
                {
                    // calculate the image size
                    //
                    Size imageSize = metrics.GetImageSize( tmpRect.Height, image.Size );
                    Rectangle imageRect = tmpRect;
                    imageRect.Size = imageSize;

                    // calculate the image alignment if any
                    //
                    ValueListDropDownAppearanceManager.AdjustRectHorizontal( tmpRect, ref imageRect, itemAppearance.ImageHAlign );
                    ValueListDropDownAppearanceManager.AdjustRectVertical( tmpRect, ref imageRect, itemAppearance.ImageVAlign );

                    // adjust the rect
                    //
                    if ( HAlign.Left == itemAppearance.ImageHAlign ||
                        HAlign.Right == itemAppearance.ImageHAlign )
                    {
                        // Only left or right alignment reserves horizontal space. With a centred
                        // image the text uses the full width and overlaps it. For example, a
                        // 16-pixel left image in a 100-pixel rect leaves X + 16 and width 84 for
                        // the text.
                        tmpRect.Width -= imageSize.Width;

                        if ( HAlign.Left == itemAppearance.ImageHAlign )
                            tmpRect.X += imageSize.Width;
                    }

                    // create the image element
                    //
                    ValueListItemImageUIElement imageElem =
                        UIElement.ExtractExistingElement( oldChildElements,
                        typeof( ValueListItemImageUIElement ), true )
                        as ValueListItemImageUIElement;

                    if ( null != imageElem )
                    {
                        imageElem.Initialize( image );
                    }
                    else
                    {
                        imageElem = new ValueListItemImageUIElement( this, image );
                    }
           
                    imageElem.Rect = imageRect;
                    this.ChildElements.Add( imageElem );
                }
            }

            if ( ValueListDisplayStyle.Picture != displayStyle )
            {
				string text = this.valueListItem.DisplayString;
             
                // create the text element
                //
				if ( formattedTextElement )
				{
					FormattedLinkLabel.FormattedTextUIElement formattedTextElem =
						UIElement.ExtractExistingElement( oldChildElements,
						typeof( FormattedLinkLabel.FormattedTextUIElement ), true )
						as FormattedLinkLabel.FormattedTextUIElement;

					// If the formatted text cannot be parsed, the plain display string is used
					// instead, so one bad format does not break the whole drop-down.
					string formattedText = dd.FormatTextForSelection( this, formattedTextString );
					FormattedLinkLabel.ParsedFormattedTextValue textValue = null;
					try 
					{
						textValue = new FormattedLinkLabel.ParsedFormattedTextValue( formattedText );
					} 
					catch
					{
						textValue = new FormattedLinkLabel.ParsedFormattedTextValue( text );
					}

					if ( null == formattedTextElem )
						formattedTextElem = new FormattedLinkLabel.FormattedTextUIElement( this );

					formattedTextElem.Value = textValue;

					formattedTextElem.Rect = tmpRect;
					this.ChildElements.Add( formattedTextElem );
				}
				else
				{
					TextUIElement textElem =
						UIElement.ExtractExistingElement( oldChildElements,
						typeof( TextUIElement ), true )
						as TextUIElement;

					if ( null != textElem )
					{
						textElem.Text = this.valueListItem.DisplayString;
					}
					else
					{
						textElem = new TextUIElement( this, 
							this.valueListItem.DisplayString );
					}

					textElem.TextHAlign = itemAppearance.TextHAlign;
					textElem.TextVAlign = itemAppearance.TextVAlign;

					// Text does not wrap, but explicit line breaks still produce separate lines.
					textElem.WrapText = false;
					textElem.MultiLine = true;

					//Set Text so that we get the exact value and without an ElipseString.
					textElem.Text = text; 

					textElem.Rect = tmpRect;
					this.ChildElements.Add( textElem );
				}
			}
		}

		#endregion // PositionChildElements

		#region OnMouseEnter

		/// <summary>
		/// Overridden. Called when the mouse enters the object's rectangle.
		/// </summary>
		protected override internal void OnMouseEnter()
		{
			base.OnMouseEnter();

			this.isMouseOver = true;

			// Entering an item makes it the highlighted item. The parent is invalidated because
			// the previously highlighted item must repaint too.
			this.ValueListDropDown.HighlightItemIndex = this.listIndex;

			this.parentElement.Invalidate( );

			// Dirty child elements so the check box style gets refreshed.
			// 
			this.DirtyChildElements( );
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Overridden. Called when the mouse leaves the object's rectangle.
		/// </summary>
		protected override internal void OnMouseLeave()
		{
			// The flag is cleared before base.OnMouseLeave runs, the reverse of OnMouseEnter.
			this.isMouseOver = false;

			base.OnMouseLeave();

			// Leaving any item clears the highlight completely, even when the mouse moves straight
			// into another item. That item's OnMouseEnter sets it again.
			this.ValueListDropDown.HighlightItemIndex = -1;

			this.parentElement.Invalidate( );

			// Dirty child elements so the check box style gets refreshed.
			// 
			this.DirtyChildElements( );
		}

		#endregion // OnMouseLeave
      
        #region OnMouseDown
      
        /// <summary>
        /// Called when the left mouse button is pressed within the element.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        /// <param name="adjustableArea">True if the mouse was pressed within an adjustable area of the element.</param>
        /// <param name="captureMouseForElement">UIElement to capture the mouse for.</param>
        /// <returns>True if the events should be cancelled</returns>
        protected override internal bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The mouse-down target is recorded so that OnMouseUp toggles only when press and
                // release happen on the same item. The check-box flag is reset here, and the check
                // box's own OnMouseDown sets it again.
                this.ValueListDropDown.LastMouseDownItemElement = this;
                this.ValueListDropDown.LastMouseDownWasOnCheckBox = false;
            }

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        #endregion // OnMouseDown

		// Toggle the check box in OnMouseUp before calling base because
		// the base class will commit the value list which will close the dropdown.
		// 
        #region OnMouseUp

        /// <summary>
        /// Called when the left mouse button is released within the element.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        /// <returns>True if the event should be cancelled.</returns>
        protected override internal bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            ValueListDropDown dropDown = this.ValueListDropDown;

            // A press on the check box itself is skipped because the check box toggles its own
            // state. Toggling here as well would change it twice.
            if (dropDown != null && !dropDown.LastMouseDownWasOnCheckBox && dropDown.LastMouseDownItemElement == this)
            {
                ValueList vl = this.ValueList;
                ValueListDropDown.CheckBoxInfo checkBox = vl != null ? vl.CheckBoxInfo : null;
                // Clicking anywhere on the item toggles its check box only when ItemCheckArea is
                // Item.
                bool hasCheckBox = null != checkBox && ItemCheckArea.Item == checkBox.ItemCheckArea;

                if (hasCheckBox)
                {
                    ValueListItemCheckBoxUIElement checkElement = 
                        this.GetDescendant( typeof( ValueListItemCheckBoxUIElement ) ) as ValueListItemCheckBoxUIElement;

                    if (checkElement != null)
                    {
                        // The next state cycles through Indeterminate only when ThreeState is set.
                        CheckState newState = ToggleEditorBase.CalculateNextState( checkElement.CheckState, checkElement.ThreeState );
                        checkElement.SetCheckState( newState );
                    }
                }
            }

            return base.OnMouseUp(e);
        }

        #endregion // OnMouseUp

        #region DrawForeground

        /// <summary>
        /// Overridden. Object's overridable draw or paint method; called by Draw
        /// after the background color and image are laid in. Note that DrawParams
        /// contains information to aid in drawing the element and it's children.
        /// </summary>
        protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
            if ( this.isOwnerDrawn )
                return;

            base.DrawForeground( ref drawParams );            
        }

        #endregion // DrawForeground

		#region DrawBackColor
		/// <summary>
		/// Overridden. Draws the back color of the element.
		/// </summary>
		/// <param name="drawParams">Contains parameters andflags to aid in drawing the element</param>
		/// <remarks>
		/// <p class="body">This method is called internally by Draw after.</p>
		/// </remarks>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// The DrawValueListItem event is raised as the item is being drawn
			// so that the drop down can continue to use a single element for
			// multiple items.
			if (!FireDrawValueListItemHelper(drawParams))
				base.DrawBackColor(ref drawParams);
			else
			{
				// When the item is drawn by the owner, only the check box element
				// is kept since it is still drawn by default.
				if (null != this.childElementsCollection && this.childElementsCollection.Count > 0)
				{
					ValueListItemCheckBoxUIElement checkElement = this.GetDescendant(typeof(ValueListItemCheckBoxUIElement)) as ValueListItemCheckBoxUIElement;
					// Text and image children are discarded when the item is owner-drawn, and the
					// check box is put back. PositionChildElements recreates them on the next
					// layout.
					this.childElementsCollection.Clear();
					if (null != checkElement)
						this.childElementsCollection.Add(checkElement);
				}

				this.isOwnerDrawn = true;
			}
		} 
		#endregion //DrawBackColor

		#region DrawImageBackground
		/// <summary>
		/// Overridden. Draws the Image background of the element.
		/// </summary>
		/// <param name="drawParams">Contains parameters andflags to aid in drawing the element</param>
		/// <remarks>
		/// <p class="body">This method is called internally by Draw after the DrawBackColor method, but prior to DrawBorders and the DrawForeground.</p>
		/// </remarks>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			if (!this.isOwnerDrawn)
				base.DrawImageBackground(ref drawParams);
		} 
		#endregion //DrawImageBackground

		#region UIRole

		/// <summary>
		/// Overridden. Returns the ui role for this element.
		/// </summary>
		/// <returns>Type: ValueListItem</returns>
		/// <remarks>
		/// <p class="body">If no <see cref="Infragistics.Win.AppStyling.UIRole"/> instance is found in the control's 
		/// <see cref="UIRoleCollection"/> collection then null is returned.</p>
		/// </remarks>
		/// <seealso cref="UIRoleCollection"/>
		/// <seealso cref="AppStyling"/>
		/// <seealso cref="Infragistics.Win.UltraWinDock.HeaderUIElement.UIRole"/>    
		/// <seealso cref="Infragistics.Win.UltraWinTabControl.UltraTab.UIRole"/>
		/// <seealso cref="UIElement.UIRole"/>
		/// <seealso cref="Infragistics.Win.UltraWinTree.UltraTreeNode.UIRole"/>        
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return GetUIRole( "ValueListItem" );
			}
		}

		#endregion //UIRole
		
		#region AccessibilityInstance
		/// <summary>
		/// Returns an AccessibleObject representation of the object.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// The accessible object is created once and then reused. Reusing the element for
				// another item keeps the same object, which reads the new item through the
				// element.
				if ( null == this.accessibleObject )
					this.accessibleObject = this.CreateAccessibilityInstance();

				return this.accessibleObject;
			}
		}

		/// <summary>
		/// When overridden in a derived class, creates a new accessibility object for this UIElement.
		/// </summary>
		public virtual AccessibleObject CreateAccessibilityInstance()
		{
			// Create the accessibility object for our control.
			return new ValueListItemUIElementAccessibleObject( this ).AccessibleObject;
		}
		#endregion //AccessibilityInstance

		#endregion // Base Class Overrides
	}

	#endregion // ValueListItemUIElement

	#region ValueListItemImageUIElement

	/// <summary>
	/// Value list item image ui element. The image drawn in the ValueListItemUIElement. The image 
	/// or a subsection of the image can be drawn as background images on UIElements. 
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// Also contains several properties that control the appearance of the image. 
	/// PushOnOffBrush for example causes the image to be drawn with an appearance that 
	/// is easy to see on the color in the BackColor property. ColorMaps property can be 
	/// used to map certain colors in the image to other colors.
	/// </p>
	/// <p class="body">
	/// These image background properties override control level properties when the image is being drawn behind a 
	/// control element. Certain UIElements, however, finalize the image appearance in their virtual 
	/// <see cref="UIElement.ResolveImageAppearance"/>
	/// method. For example, the ButtonUIElement finalizes the image background behind the button UIElement according 
	/// to its <see cref="Infragistics.Win.ButtonAppearance">ButtonAppearance</see> object's properties, 
	/// such as PushOnOffBrush, etc... (or the appearances in the style library). These finalized properties take 
	/// precedence over the UIElements.ImageBackground's properties. Meaning that the control level 
	/// ImageBackground properties serve as defaults.
	/// </p>
	/// <p class="body">
	/// Also note that these property settings do not apply to top-level UIElements created directly on the 
	/// control. Only child elements of the control's element, and their children recursively.
	/// </p>
	/// </remarks>
	/// <seealso cref="ValueListItemUIElement"/>
	public class ValueListItemImageUIElement : ImageUIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		/// <param name="image">Image drawn in the element.</param>
		public ValueListItemImageUIElement( ValueListItemUIElement parent, Image image ) : base( parent, image )
		{
			this.Initialize( image );
		}

		#endregion // Constructor

		#region Initialize

		/// <summary>
		/// Initializes the ValueListItemImageUIElement
		/// </summary>
		/// <param name="image"></param>
		public void Initialize( Image image )
		{
			this.Image = image;


			// initialize the scaled flag
			//
			Size actualImageSize = image.Size;

			// Scaled is set only when the image is larger than the current Rect. When Initialize
			// runs from the constructor, Rect is still the default size, so any non-empty image
			// counts as scaled. Scaled is never reset to false here.
			if ( actualImageSize.Width > this.Rect.Size.Width
				|| actualImageSize.Height > this.Rect.Size.Height )
				this.Scaled = true;


			// apply the transparency color to the new image
			//
			ValueListDropDown parentDD = this.Control as ValueListDropDown;

			if ( null != parentDD )
			{
				Color transparentColor = parentDD.ImageTransparentColor;

				// Color.Transparent means that no colour is mapped. Any other colour is remapped
				// to transparent when the image is drawn.
				if ( transparentColor == Color.Transparent )
					this.ColorMaps = null;
				else
				{
					ColorMap colorMap = new ColorMap();

					colorMap.OldColor = transparentColor;
					colorMap.NewColor = Color.Transparent; 

					ColorMap[] colorMaps = { colorMap };
					this.ColorMaps = colorMaps;
				}
			}
		}

		#endregion // Initialize
	}

	#endregion // ValueListItemImageUIElement

	#region ValueListItemCheckBoxUIElement

	/// <summary>
	/// UIElement that draws a check box in drop down items that have CheckStyle != CheckStyle.None.
	/// </summary>
	public class ValueListItemCheckBoxUIElement : CheckBoxUIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		public ValueListItemCheckBoxUIElement( ValueListItemUIElement parent )
			: base( parent, GlyphType.CheckBox )
		{
		}

		#endregion // Constructor

        #region SetCheckState

        internal void SetCheckState( CheckState checkState )
        {
            this.SetCheckState( checkState, true );
        }

        internal void SetCheckState( CheckState checkState, bool setOnElement )
        {
            if ( setOnElement )
                this.CheckState = checkState;

            ValueListItemUIElement parentElem = this.parentElement as ValueListItemUIElement;

            if ( null != parentElem )
            {
                // The element's check state is pushed to the item, so the item holds the state and
                // the element only displays it.
                parentElem.ValueListItem.CheckState = this.CheckState;

                ValueListDropDown dropDown = this.Control as ValueListDropDown;
                // When MRU items exist, the same item can appear both in the MRU section and in
                // the main list. The whole control's children are dirtied so both copies show the
                // new state.
                if ( null != dropDown && dropDown.MRUItems.Count > 0 )
                {
                    UIElement controlElement = this.ControlElement;
                    if ( null != controlElement )
                        controlElement.DirtyChildElements( true );
                }
            }

        }

        #endregion // SetCheckState

        #region OnCheckStateChange

        /// <summary>
        /// Overridden. Called when the check state has changed.
        /// Called from CheckState's setter and when UI interaction ahappens that causes a change in the check state.
        /// </summary>
        protected override void OnCheckStateChange()
        {
            // Here the element's state has already changed, so only the item is updated. This
            // avoids setting CheckState again and re-entering this handler.
            this.SetCheckState( this.CheckState, false );

            base.OnCheckStateChange();
        }

        #endregion // OnCheckStateChange

        #region OnMouseDown

        /// <summary>
        /// Called when the left mouse button is pressed within the element.
        /// </summary>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        /// <param name="adjustableArea">True if the mouse was pressed within an adjustable area of the element.</param>
        /// <param name="captureMouseForElement">UIElement to capture the mouse for.</param>
        /// <returns>True if the events should be cancelled</returns>
        protected override internal bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            if (e.Button == MouseButtons.Left)
            {
                ValueListDropDown dropDown = this.Control as ValueListDropDown;
                if (dropDown != null)
                    dropDown.LastMouseDownWasOnCheckBox = true;
            }

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        #endregion // OnMouseDown

        #region OnControlFocus
        /// <summary>
        /// Called when focus has changed
        /// </summary>
        /// <param name="controlElement"></param>
        protected override void OnControlFocus( ref ControlUIElementBase controlElement ) { }

        #endregion // OnControlFocus

    }

	#endregion // ValueListItemCheckBoxUIElement
}
