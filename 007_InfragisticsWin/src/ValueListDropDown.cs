using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.FormattedLinkLabel;
using System.Windows.Automation.Provider;
using System.Security.Permissions;
using Infragistics.Win.LayeredForm;
using Infragistics.Win.Touch;

namespace Infragistics.Win
{
    /// <summary>
    /// A control used to list values available in a datasource and allow the user to select one of them.
    /// </summary>
	[System.ComponentModel.ToolboxItem( false ) ]
	internal class ValueListDropDown : UltraControlBase, IGestureConsumer
	{
		#region Constants

		const string BoldTagOpen = "<b>";
		const string BoldTagClose = "</b>";

		#endregion Constants 

		#region Member Variables

		// the valuelist associated with this drop down control
		private ValueList						valueList					= null;
		private ValueListDropDownUIElement		mainElement					= null;
		private ValueListDropDownScrollManager	scrollManager				= null;
		
		// Used by the drop down manager to raise closeup events.
		private EventHandler					dropDownManagerCloseUpEventHandler = null;

		private ValueListDropDownAppearanceManager appearanceManager		   = null;

		// Keeps track of the item the mouse was pressed down on, since the user
		// may press the mouse button on one item and then drag to another.
		//
		private ValueListItemUIElement lastMouseDownItemElement = null;
		private bool				   mouseHasEnteredControl	= false;

		private List<ValueListItem> mruItems				   = null;
		private ValueListDropDownItemsCollection allItems	   = null;
        private bool isInOnCloseUp = false;
        private bool isDroppingDown = false;
        private int selectedIndex = -1;
        private int highlightItemIndex = -1;
        
		private Timer autoCloseUpTimer						   = null;
		private FilteredValueListDropDownItemsCollection filteredItems = null;
		private bool lastMouseDownWasOnCheckBox				   = false;
        private Dictionary<ValueListItem, AutoSuggestFilterModeInfo> cachedTextSelections = null;
        private ToolStripOverflow toolStripOverflow = null;
        private ValueListDropDownUltraControl valueListDropDownUltraControl = null;
        private Color imageTransparentColor = Color.Transparent;
        private Rectangle lastEditRectLocation = Rectangle.Empty;

		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="ValueListDropDown"/> instance.
		/// </summary>
		/// <param name="valueList">The associated <see cref="ValueList"/>.</param>
		public ValueListDropDown( ValueList valueList )
		{
			if ( null == valueList )
				throw new ArgumentNullException( "valueList" );

			this.valueList = valueList;

			this.valueList.ListChanged += new ValueListChangedEventHandler( this.ValueList_ListChanged );
		
			// Also attach to the settings' SubObjectPropChanged so the dropdown gets
			// dirtied when the value list settings change while it's dropped down.
			//
			( (SubObjectBase)this.valueList ).SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.ValueList_SubObjectPropChanged );
		}
		#endregion Constructor
	
		#region AppearanceManager

		internal ValueListDropDownAppearanceManager AppearanceManager
		{
			get
			{
				// Lazily initialized.
				//
				if ( null == this.appearanceManager )
					this.appearanceManager = new ValueListDropDownAppearanceManager( this );

				return this.appearanceManager;
			}
		}

		#endregion AppearanceManager


		#region ControlUIElement

		/// <summary>
		/// The <see cref="UIElement"/> associated with this <see cref="ValueListDropDown"/>.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// Lazily initialize the UIElement.
				//
				if ( null == this.mainElement )
					this.mainElement = new ValueListDropDownUIElement( this, this.ValueListDropDownUltraControl );
				
				return this.mainElement;
			}
		}
		#endregion // ControlUIElement

        #region ValueListDropDownUltraControl
        private ValueListDropDownUltraControl ValueListDropDownUltraControl
        {
            get
            {
                if (this.valueListDropDownUltraControl == null)
                {
                    IValueListOwner owner = this.ValueListOwner;
                    IUltraControl ultraControl = owner != null ? owner.UltraControl : null;
                    this.valueListDropDownUltraControl = new ValueListDropDownUltraControl(this, ultraControl);
                }

                return this.valueListDropDownUltraControl;
            }
        }
        #endregion // ValueListDropDownUltraControl

		#region CurrentState

		/// <summary>
		/// Current set of flags indicating the current state of this <see cref="ValueListDropDown"/>.
		/// </summary>
		public ValueListDropDownStates CurrentState
		{
			get
			{
				ValueListDropDownStates states = ValueListDropDownStates.None;

				int selectedIndex = this.SelectedIndex;
				int count = ((DisposableObjectCollectionBase)this.ValueListItems).Count;


				// Set the HasSelectedItem state flag
				//
				if ( selectedIndex != -1 )
					states |= ValueListDropDownStates.HasSelectedItem;

				// Set the FirstItemIsSelected state flag
				//
				if ( selectedIndex == 0 )
					states |= ValueListDropDownStates.FirstItemIsSelected;

				// Set the LastItemIsSelected state flag
				// 
				if ( selectedIndex == count - 1 )
					states |= ValueListDropDownStates.LastItemIsSelected;

				// Set the IsDroppedDown state flag
				//
				if ( this.IsDroppedDown )
				{
					states |= ValueListDropDownStates.IsDroppedDown;

					if ( null != this.valueList && null != this.valueList.CheckBoxInfo 
						&& CheckStyle.None != this.valueList.CheckBoxInfo.Style && !this.valueList.CheckBoxInfo.Size.IsEmpty )
						states |= ValueListDropDownStates.HasCheckBoxes;
				}

				return states;
			}
		}
		#endregion // CurrentState

		#region DropDownManagerCloseUpEventHandler

		private EventHandler DropDownManagerCloseUpEventHandler
		{
			get
			{
				if ( null == this.dropDownManagerCloseUpEventHandler )
					this.dropDownManagerCloseUpEventHandler = new EventHandler( this.OnDropDownManagerCloseUp );

				return this.dropDownManagerCloseUpEventHandler;
			}
		}

		#endregion DropDownManagerCloseUpEventHandler

		#region HasMRUItems

		/// <summary>
		/// Indicates whether the dropdown has any mru items.
		/// </summary>
		public bool HasMRUItems
		{
			get
			{
				return this.MRUItems.Count > 0;
			}
		}
		#endregion HasMRUItems

		#region HighlightItemIndex

		// Allows hot tracking and accessing the index of the item that's being hot tracked.
		//
		internal int HighlightItemIndex
		{
			get
			{
				return this.highlightItemIndex;
			}
			set
			{
				this.highlightItemIndex = value;

				// Notify accessibility clients of focus change.
				//
				int childID = this.highlightItemIndex - this.ScrollManager.ScrollPosition;
				this.AccessibilityNotifyClients( AccessibleEvents.Focus, childID );
				this.AccessibilityNotifyClients( AccessibleEvents.Selection, childID );
			}
		}
		#endregion HighlightItemIndex
        
		#region InitialHighlightItemIndex

		internal int InitialHighlightItemIndex
		{
			get
			{
				int selectedIndex = this.SelectedIndex;

				// If the selected index is -1 or there are no mru items, then
				// there's nothing to hot track so just return the selected
				// index.
				//
				if ( selectedIndex < 0 || !this.HasMRUItems )
					return selectedIndex;

				ValueListItem item = this.ValueListItems[ selectedIndex ];
				
				List<ValueListItem> mruList = this.MRUItems;

				int listIndex = -1;
				if ( this.IsMRUItemVisible( item, 0, out listIndex ) )
					return listIndex;
							
				// The item is not among the visible MRU entries, so its dropdown position is its
				// value-list index shifted past the MRU block; with 3 MRU items, index 5 maps to
				// row 8.
				return selectedIndex + mruList.Count;
			}
		}

		#endregion InitialHighlightItemIndex				

		#region IsDroppedDown

		/// <summary>
		/// Returns true if the list is dropped down.
		/// </summary>
		public bool IsDroppedDown
		{
			get
			{
                IValueListOwner owner = this.ValueListOwner;
                Control owningControl = owner != null ? owner.Control : null;
				
				// Return false while in the OnCloseUp call so we don't get into
				// an infinite recursion.
				// 
				if ( this.isInOnCloseUp )
					return false;

				// Use the dropdown currently associated with the value list owner's control.
				//
				if ( this != DropDownManager.GetCurrentDropDownControl( owningControl ) )
					return false;

				return owningControl != null && DropDownManager.IsDroppedDown( owningControl );
			}
		}
		#endregion IsDroppedDown

		#region Items

		internal ValueListDropDownItemsCollection Items
		{
			get
			{
				bool tmp = false;
				return this.GetItems( out tmp );
			}
		}

		internal ValueListDropDownItemsCollection GetItems( out bool isFiltered )
		{
			FilteredValueListDropDownItemsCollection filteredItems = this.FilteredItems;
			isFiltered = filteredItems.IsFiltered;

			// If the item has a filter applied, then return the filtered items collection.
			if ( isFiltered )
				return this.filteredItems;
			
			if ( null == this.allItems )
				this.allItems = new ValueListDropDownItemsCollection( this );

			return this.allItems;
		}
		#endregion Items

		#region LastMouseDownItemElement

		internal ValueListItemUIElement LastMouseDownItemElement
		{
			get
			{
				return this.lastMouseDownItemElement;
			}
			set
			{
				this.lastMouseDownItemElement = value;
			}
		}
		#endregion // LastMouseDownItemElement

		#region LastMouseDownWasOnCheckBox

		internal bool LastMouseDownWasOnCheckBox
		{
			get
			{
				return this.lastMouseDownWasOnCheckBox;
			}
			set
			{
				this.lastMouseDownWasOnCheckBox = value;
			}
		}

		#endregion // LastMouseDownWasOnCheckBox

		#region MaxDropDownItems

		/// <summary>
		/// Max number of items visible in dropdown until it scrolls.
		/// </summary>
		public int MaxDropDownItems
		{
			get
			{
				return this.valueList.MaxDropDownItems;
			}
		}
		#endregion // MaxDropDownItems

		#region MouseHasEnteredControl

		internal bool MouseHasEnteredControl
		{
			get
			{
				return this.mouseHasEnteredControl;
			}
		}

		#endregion // MouseHasEnteredControl

		#region MRUItems

		internal List<ValueListItem> MRUItems
		{
			get
			{
				if ( null == this.mruItems )
					this.mruItems = new List<ValueListItem>( 0 );

				IMRUListProvider mruListProvider = this.valueList.MRUListProvider;
				// The list is only rebuilt while empty; Initialize clears it on every drop down so
				// MRU changes made while closed are picked up then.
				if ( this.mruItems.Count == 0 )
				{
					// No provider, no MRU support, or a zero maximum leaves the list empty and the
					// dropdown shows no MRU block.
					if ( null == mruListProvider || !mruListProvider.SupportsMRUList || mruListProvider.MaxItems == 0 )
						return this.mruItems;

					ArrayList mruList = mruListProvider.MRUList;

					for (int i = 0; i < mruList.Count; i++)
					{
						object dataValue = mruList[ i ];

						int listIndex = -1;
						ValueListItem valueListItem = this.ValueListItems.GetItemFromDataValue( ref listIndex, dataValue );

						// MRU values that no longer match any value list item are skipped, so the
						// MRU list can be shorter than the provider's list.
						if ( null != valueListItem )
							this.mruItems.Add( valueListItem );
					}
				}
				
				return this.mruItems;
			}
		}
		#endregion MRUItems

		#region ScrollManager

		internal ValueListDropDownScrollManager ScrollManager
		{
			get
			{
				// Lazily initialize the ScrollManager property.
				//
				if ( null == this.scrollManager )
					this.scrollManager = new ValueListDropDownScrollManager( this );

				return this.scrollManager;
			}
		}
		#endregion ScrollManager

		#region SelectedIndex

		/// <summary>
		/// The index of the selected item (-1 if nothing is selected).
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				// Verify the selected index, before we return it, because the
				// valuelist may have changed since the item was selected.
				//
				this.VerifySelectedIndex ( ref this.selectedIndex );

				return this.selectedIndex;
			}
			set
			{
				this.SetSelectedIndexHelper( value, true );
			}
		}

        private void SetSelectedIndexHelper(int value, bool bringIntoView)
        {
			// Setting the same index again neither scrolls nor raises SelectedIndexChanged.
			if ( value != this.selectedIndex )
			{
				int tmp = ((DisposableObjectCollectionBase)this.ValueListItems).Count;
				// -1 clears the selection; any other index must be below the value list count,
				// with negatives other than -1 not checked here.
				if ( value != -1 && value >= tmp )
					throw new IndexOutOfRangeException();

				this.selectedIndex = value;

				// Bring the selected item into view.
				//
				if ( bringIntoView )
				{
					this.ScrollManager.SetScrollPosition( this.selectedIndex );
					this.Refresh( );
				}

				this.OnSelectedIndexChanged( );
			}
        }

		/// <summary>
		/// Sets the field directly, with no range check, scrolling or change notification.
		/// </summary>
		internal void InitializeSelectedIndex( int value )
		{
			this.selectedIndex = value;
		}			
		#endregion SelectedIndex

		#region SelectedItem

		/// <summary>
		/// Returns the selected item.
		/// </summary>
		public ValueListItem SelectedItem
		{
			get
			{
				int selectedIndex = this.SelectedIndex;
				if ( -1 == selectedIndex )
					return null;
			
				return this.ValueListItems[ selectedIndex ];
			}
			set
			{
				int index = this.ValueListItems.IndexOf( value );
				if ( index >= 0 )
					this.SelectedIndex = index;
			}
		}

		#endregion // SelectedItem

		#region Text

		/// <summary>
		/// Returns the display text of the selected item.
		/// </summary>
		public override string Text
		{
			get
			{
				int selectedIndex = this.SelectedIndex;
				if ( selectedIndex < 0 )
					return string.Empty;
				
				return ValueListItems[ selectedIndex ].DisplayString;
			}
			set
			{
				IValueList valueList = this.ValueList;
				int index = this.SelectedIndex;

				// GetValue returns the index of the matched item through the ref parameter.
				//
				object dataValue = valueList.GetValue( value, ref index );
				
				// If the specified text does not correspond to any data, then set the index
				// to -1
				//
				if ( null == dataValue )
					index = -1;

				this.SelectedIndex = index;
			}
		}
		#endregion Text

		#region UIElement

		/// <summary>
		/// The <see cref="UIElement"/> associated with this <see cref="ValueListDropDown"/>.
		/// </summary>
		public ValueListDropDownUIElement UIElement
		{
			get
			{
				return this.ControlUIElement as ValueListDropDownUIElement;
			}
		}
		#endregion UIElement

		#region Value

		/// <summary>
		/// The value of the selected item.
		/// </summary>
		public object Value
		{
			get
			{
				int selectedIndex = this.SelectedIndex;
				if ( selectedIndex < 0 )
					return null;
                
				return this.ValueListItems[ selectedIndex ].DataValue;
			}
			set
			{
				IValueList valueList = this.ValueList;

				int index = this.SelectedIndex;

				// GetText returns the index of the matched item through the ref parameter.
				//
				string textToMatch = valueList.GetText( value, ref index );
				
				// If the specified text does not correspond to any data, then set the index
				// to -1
				//
				if ( null == textToMatch )
					index = -1;

				this.SelectedIndex = index;
			}
		}
		#endregion Value

		#region ValueList
		/// <summary>
		/// Returns the <see cref="ValueList"/> to which this <see cref="ValueListDropDown"/> is attached.
		/// </summary>
		public ValueList ValueList
		{
			get
			{
				return this.valueList;
			}
		}
		#endregion // ValueList

		#region ValueListItems

		/// <summary>
		/// Returns <see cref="ValueListItemsCollection"/> for the <see cref="ValueList"/>.
		/// </summary>
		public ValueListItemsCollection ValueListItems
		{
			get
			{
				return this.ValueList.ValueListItems;
			}
		}
		#endregion // ValueListItems

		#region ValueListOwner

		internal IValueListOwner ValueListOwner
		{
			get
			{
				return this.ValueList.Owner;
			}
		}

		#endregion // ValueListOwner

		#region ImageTransparentColor

		internal Color ImageTransparentColor
		{
			get
			{
				return this.imageTransparentColor;
			}
		}

		#endregion // ImageTransparentColor

		#region BringItemIntoView

		/// <summary>
		/// Scrolls the specified item into view.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="keyAction"></param>
		public void BringItemIntoView( int index, ValueListDropDownAction keyAction )
		{
			if ( this.IsItemInView( index ) )
				return;

			int requiredScrollPosition = index;

			if ( keyAction == ValueListDropDownAction.SelectNextItem
				 || keyAction == ValueListDropDownAction.PageDown )
			{
				int height = 0;
				int scrollIndex = requiredScrollPosition;
				
				ValueListDropDownItemsCollection items = this.Items;

				ValueListItemMetrics metrics = this.valueList.ItemMetrics;

				// RectInsideBorders is in unzoomed units unless the control rectangle has already
				// been scaled down, so the height is zoomed here to compare against zoomed item
				// sizes.
				int elementThrowHeight = this.UIElement.RectInsideBorders.Height;
				if ( ! this.UIElement.ControlRectangeIsScaledDown )
					elementThrowHeight = Utilities.GetZoomedValue( elementThrowHeight, this.ZoomFactor, true );

				Size itemAreaSize = ValueListItemMetrics.GetItemAreaSize( this );

				// Walks backwards from the target item, summing item heights until the visible
				// height is filled, so the target ends up as the last visible row instead of the
				// first.
				for ( requiredScrollPosition = scrollIndex; requiredScrollPosition >= 0; requiredScrollPosition-- )
				{
					ValueListItem item = items[ requiredScrollPosition ];
					
					Size itemSize = metrics.GetItemSize( item, requiredScrollPosition );

					// Each item's height is limited to the item area height so one very tall item
					// cannot push the computed scroll position past the target.
					itemSize.Height = Math.Min( itemSize.Height, itemAreaSize.Height );


					height += itemSize.Height;

					if ( height >= elementThrowHeight )
					{
						// On an exact fit the walk stops on the item that fills the view; if it
						// overshoots, that item would be cut off at the top, so the scroll
						// position moves forward one.
						if ( height > elementThrowHeight )
							requiredScrollPosition++;
						
						// Found the new scroll position
						//
						break;
					}
				}
			}

			this.ScrollManager.SetScrollPosition( requiredScrollPosition );
			this.UIElement.DirtyChildElements( );
		}

		#endregion // BringItemIntoView

		#region DoCloseUp

		/// <summary>
		/// Hides the dropdown.
		/// </summary>
		public void DoCloseUp( )
		{
			this.DoCloseUp( false );
		}

		/// <summary>
		/// Hides the dropdown.
		/// </summary>
		/// <param name="closeDropDownManager"></param>
		public void DoCloseUp( bool closeDropDownManager )
		{
            this.OnCloseUp( closeDropDownManager );
		}
		#endregion // DoCloseUp

		#region DoDropDown

		/// <summary>
		/// Shows the dropdown.
		/// </summary>
		/// <param name="editRect">Rectangle of the edit portion of the associated editor.</param>
		/// <param name="index">Current index to preselect if not -1.</param>
		/// <returns>True if the list is dropped down.</returns>
		public bool DoDropDown( Rectangle editRect, int index )
		{
            if (toolStripOverflow != null)
                this.AttachToolStripOverflow(toolStripOverflow, false);

            Control ownerControl = this.ValueListOwner != null ? this.ValueListOwner.Control : null;

            if (ownerControl != null)
            {
                ToolStripOverflow overflow = Utilities.GetParent(ownerControl) as ToolStripOverflow;
                if (overflow != null)
                    this.AttachToolStripOverflow(overflow, true);

                // Take into account the owner control's zoom factor and scale the editRect.
                //
                UltraControlBase ultraControlBase = ownerControl as UltraControlBase;
                if (null != ultraControlBase)
                {
                    this.ZoomFactor = ultraControlBase.ZoomFactor;
                    editRect.Width = Utilities.GetZoomedValue(editRect.Width, this.ZoomFactor, true);
                    editRect.Height = Utilities.GetZoomedValue(editRect.Height, this.ZoomFactor, true);
                }
            }

            this.lastEditRectLocation = editRect; 

            return this.ShowHelper(editRect, index, true);
		}

        /// <summary>
        /// Always unhooks Closing from the current overflow before a possible re-hook, so the
        /// handler is never attached twice.
        /// </summary>
        private void AttachToolStripOverflow(ToolStripOverflow overflow, bool attach)
        {
            if (overflow == null)
                return;

            if (attach)
                this.toolStripOverflow = overflow;

            if (this.toolStripOverflow != null)
            {
                this.toolStripOverflow.Closing -= this.ToolStripOverflow_Closing;

                if (attach)
                    this.toolStripOverflow.Closing += this.ToolStripOverflow_Closing;
            }

            if (!attach)
                this.toolStripOverflow = null;
        }

        private void ToolStripOverflow_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (this.IsDisposed)
            {
                if (this.toolStripOverflow != null)
                    this.AttachToolStripOverflow(this.toolStripOverflow, false);
                return;
            }

            // A Closing from an overflow other than the one tracked means the tracked one is
            // stale, so it is detached.
            if (this.toolStripOverflow != null && this.toolStripOverflow != sender)
            {
                this.AttachToolStripOverflow(this.toolStripOverflow, false);
            }
            else if (this.toolStripOverflow != null && sender == this.toolStripOverflow)
            {
                IValueListOwner owner = this.ValueListOwner;
                Control ownerControl = owner != null ? owner.Control : null;

                if (ownerControl != null)
                {
                    ToolStripOverflow overflow = Utilities.GetParent(ownerControl) as ToolStripOverflow;
                    // Only app clicks are cancelled, and only while the owner control in this
                    // overflow has focus, so clicks in the dropdown do not close the overflow that
                    // hosts the editor.
                    if (overflow != null && overflow == this.toolStripOverflow
                        && e.CloseReason == ToolStripDropDownCloseReason.AppClicked && ownerControl.ContainsFocus)
                    {
                        // Keep the overflow open while the owner control has the focus.
                        //
                        e.Cancel = true;
                    }
                }
            }
        }

        private bool ShowHelper(Rectangle editRect, int index, bool isDroppingDown)
        {
			// Only a drop down request is skipped when already open; repositioning requests still
			// pass through to resize.
			if ( isDroppingDown && this.IsDroppedDown )
				return true;

			// Dropping down from inside OnCloseUp would act on a half closed state, so the request
			// is posted to run after the close up finishes and reports success now.
			if ( this.isInOnCloseUp )
			{
                // We need to delay the drop down if we are in OnCloseUp call.
                //
                this.DelayedDoDropDown(editRect, index);

				return true;
			}

            IValueListOwner owner = this.ValueListOwner;

			if ( null == owner )
				return false;

			// Verify the selected index in case the value list was modified before
			// the drop down was made visible.
			//
			this.selectedIndex = index;
			this.VerifySelectedIndex( ref this.selectedIndex );

			// Initialize the dropdown state before dropping it down.
			//
			if (isDroppingDown)
				this.Initialize();

            Control ownerControl = owner.Control;

			// Get the originial dropdown size.
            Size dropdownSize        = this.GetDropDownSize(editRect, true, true);

			// Calculate the dropdown's location on the screen.
            Point dropdownLocation = this.GetDropDownLocation(editRect, dropdownSize);

			// Account for zoom factor.
			dropdownSize.Width = (int)Math.Round((double)(dropdownSize.Width * this.ZoomFactor));
			dropdownSize.Height = (int)Math.Round((double)(dropdownSize.Height * this.ZoomFactor));

			EventHandler closeUpEvntHandler = this.DropDownManagerCloseUpEventHandler;

			Corners cornerType = Corners.None;
			if ( owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2007
				|| owner.DisplayStyle == EmbeddableElementDisplayStyle.ScenicRibbon
				|| owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2010 
				|| owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2013 )
				cornerType = Corners.All;


            bool result = false;

            if (isDroppingDown)
            {
                try
                {
                    // While this flag is set, OnMouseEnterElement does not mark the mouse as
                    // entered, so a pointer already over the new dropdown area does not count as
                    // having moved in.
                    this.isDroppingDown = true;

                    DropDownManagerParameters param = new DropDownManagerParameters( ownerControl, this, null, closeUpEvntHandler, editRect, dropdownSize, dropdownLocation, false );
                    param.RoundedCorners = cornerType;
                    param.DropDownResizeHandleOwner = this.ValueList;

                    EditorWithCombo ewc = this.ValueList.Owner as EditorWithCombo;
                    if ( null != ewc )
						param.EatMouseMessageOnAutoCloseup = !ewc.AutoCompleteModeInfo.IsFilteredDropDownVisible;

                    DropDownManager.DropDown( param );
                }
                finally
                {
                    this.isDroppingDown = false;
                }

                result = DropDownManager.IsDroppedDown( ownerControl );
				// When opened while the left button is down, the mouse is captured so the release
				// over an item is delivered here and can select and close.
				if ( result && ! this.Capture && MouseButtons.Left == Control.MouseButtons )
					Utilities.SetControlCapture( (Control)this, true );
            }
            else
            {
				Rectangle dropDownRect = new Rectangle( dropdownLocation, dropdownSize );
				DropDownManager.ResetDropDownPositionAndSize( ownerControl, dropDownRect, editRect );
			}
			
			// Have the scroll manager recalculate its metrics the next time they are needed.
			//
			if ( this.Height < dropdownSize.Height )
				this.ScrollManager.IsDirty = true;

            // Create the auto close up timer so that the drop down gets closed up when
            // the control it's attached to is no longer on the active form.
            // 
            if (isDroppingDown)
                this.CreateAutoCloseUpTimer(true);

			// A reposition request always reports success; a drop down reports whether the manager
			// actually shows it.
			return isDroppingDown ? result : true;
		}

        private void DelayedDoDropDown(Rectangle editRect, int index)
        {
            try
            {
                // Marks the mouse as entered so the posted drop down behaves as though the pointer
                // was already inside.
                mouseHasEnteredControl = true;
                DelayedDoDropDownHandler evnthndlr = new DelayedDoDropDownHandler(DoDropDown);
                // BeginInvoke needs a window handle; if it throws, the delayed drop down is
                // dropped silently.
                base.BeginInvoke(evnthndlr, new object[] { editRect, index });
            }
            catch
            {
                // Control might not be visible and this call may fail.
            }
        }
		#endregion DoDropDown

        #region GetDropDownLocation

        internal Point GetDropDownLocation(Rectangle editRect, Size dropdownSize)
        {
            // Get the desired x of the dropdown. Use the edit's left
            // and width along with the current alignment to calculate
            // it.
            //
            DropDownListAlignment alignment = this.valueList.DropDownListAlignment; 
			
            int newDropDownPosX = editRect.Left;
			// The edit and dropdown widths are zoomed before comparing, while the left edge stays
			// unzoomed.
			int zoomedEditW = (int)Math.Round( editRect.Width * this.ZoomFactor );
			int zoomedDropW = (int)Math.Round( dropdownSize.Width * this.ZoomFactor );

            if (alignment == DropDownListAlignment.Right)
				newDropDownPosX += zoomedEditW - zoomedDropW;
            else if (alignment == DropDownListAlignment.Center)
            {
                int diffPix = 0;
                int direction = 0;
                if (zoomedDropW > zoomedEditW)
                {
                    // Centering shifts by half the width difference, left when the dropdown is
                    // wider; an edit 100 wide and a dropdown 160 wide puts the dropdown 30 px left
                    // of the edit.
                    diffPix = (int)((zoomedDropW - zoomedEditW) / 2);
                    direction = -1;
                }
                else if (zoomedDropW < zoomedEditW)
                {
                    diffPix = (int)((zoomedEditW - zoomedDropW) / 2);
                    direction = 1;
                }

                newDropDownPosX = editRect.Left + diffPix * direction;
            }

			// The dropdown is placed just below the zoomed edit height.
			Point p = new Point( newDropDownPosX, editRect.Top + (int)Math.Round( editRect.Height * this.ZoomFactor ) );

			return p;
        }
		#endregion // GetDropDownLocation

		#region GetDropDownHeight

		internal int GetDropDownHeight( int borderHeight, bool includeMruDividerHeight, bool constrainHeight = false )
		{
			ValueList vl = this.ValueList;
			IValueListOwner owner = null != vl ? vl.Owner : null;

			if ( null != owner )
			{
				ValueListItemMetrics metrics = vl.ItemMetrics;

				// If the display style changed since we cached the item height, clear the
				// cached item height info in the item metrics object.
				//
				if ( metrics.HasDisplayStyleChanged( owner.DisplayStyle ) )
					metrics.ResetCachedItemHeightInfo( );
			}

			int itemHeight = this.GetItemHeight();

			int maxDropDownItems = this.valueList.MaxDropDownItems;		
			// The item count is capped at MaxDropDownItems, so the height is based on a uniform
			// item height rather than per-item metrics; with 30 items, a cap of 8 and 17 px items
			// the list part is 136 px before borders and the MRU divider.
			int nItems = this.Items.Count;

			// Use the MaxDropDownItems
			nItems	   = Math.Min( nItems, maxDropDownItems );
			

			// Calculate the dropdown height.
			//
            int height	= nItems * itemHeight;

			// Account for the borders.
			// 
			height += borderHeight;

			if ( includeMruDividerHeight )
			{
				int mruDividerHeight = ValueListItemMetrics.GetMruDividerHeight( this );
				height += mruDividerHeight;
			}

			if ( constrainHeight && null != owner )
			{
				Control ownerControl = owner.Control;
                
				Rectangle scrnRect = DropDownManager.GetDropDownScreenRect( ownerControl );
				height = Math.Min( scrnRect.Height, height );
			}

			return height;
		}
		#endregion GetDropDownHeight

		#region GetDropDownSize

		internal Size GetDropDownSize(Rectangle editRect, bool includeBorderWidth, bool includeBorderHeight)
		{
            int width	   = 0;
			int height	   = 0;
			
			// Calculate the dropdown height. Take into account the border size and
			// the mru divider.
			//
            Size bordersSize = ValueListItemMetrics.GetBorderSize( this );
            int borderWidth	 = bordersSize.Width;
			int borderHeight = bordersSize.Height;
			height	+= this.GetDropDownHeight( includeBorderHeight ? borderHeight : 0, true, false );

			int dropDownWidth		= this.valueList.DropDownListWidth;
			int dropDownMinWidth	= this.valueList.DropDownListMinWidth;
				
			// DropDownListWidth selects the mode: a positive value is used as given, zero matches
			// the edit portion's width, and a negative value sizes to the widest item, adding the
			// scrollbar width when one is needed and never going narrower than the edit portion.
			if (dropDownWidth > 0)
				width = dropDownWidth;
			else if (dropDownWidth == 0)
				width = editRect.Width;
			else if (dropDownWidth < 0)
			{
				// Calculate widest item based on text and images.
				//
				width = this.ScrollManager.ScrollExtent.Width;

				// Add in the scrollbar width if the scrollbar is visible
				if ( this.ScrollManager.NeedsVerticalScrollbar( height ) )
				{
					ScrollBarLook scrollBarLook = ScrollManager.HasVScrollBarInfo
						? this.ScrollManager.VScrollBarInfo.GetScrollBarLookIfAllocated() : null;
                    width += ScrollBarLook.GetVerticalScrollBarWidthResolved(scrollBarLook, this.ComponentRole);

				}

				width = Math.Max( editRect.Width, width );
			}

			// A positive DropDownListMinWidth is applied with Math.Max, so the computed width
			// never falls below it; with a width of 150 and a minimum of 180 the result is 180.
			if ( dropDownMinWidth > 0 )
				width = Math.Max( width, dropDownMinWidth );

			// Add the border width
			//
			if ( includeBorderWidth )
				width += borderWidth;


			return new Size( width, height );
		}

		#endregion GetDropDownSize

		#region GetItemHeight

		internal int GetItemHeight()
		{
			if ( valueList.DrawMode == DrawMode.OwnerDrawVariable )
			{
				bool mode;
				int modeHeight;

				// For variable owner draw, the metrics may report a most common item height, which
				// then overrides the font based height.
				valueList.ItemMetrics.GetItemHeightInfo( out mode, out modeHeight );

				if ( mode )
					return modeHeight;
			}

			int maxItemHeight = this.Font.Height;

			try
			{
				using (Graphics dc = this.CreateGraphics( ) )
				{
					// "Wj" covers an ascender and a descender, so the measured height fits a full
					// text line; if measuring fails the font height is kept.
					Size sz = Size.Ceiling( DrawUtility.MeasureString( dc, "Wj", this.Font, 
						DrawUtility.GetGdiDrawStringFlags( valueList.Owner ) ) );
					
					maxItemHeight = sz.Height;
				}
			}
			catch {}

            // If touch metrics are enabled then make sure our height
            // is at least as big as the touch element size
			IValueListOwner owner	= this.valueList.Owner;
			Control			control = owner != null ? owner.Control : null;
			bool isTouch = TouchProviderManager.AreTouchMetricsEnabled(control);
			
			if ( isTouch )
			{
				Size touchSize = TouchUtilities.GetTouchElementSize(TouchElementSizes.InfrequentUse);

				maxItemHeight = Math.Max( maxItemHeight, touchSize.Height );
			}

			// If an item height was specified on the value list, use it.
			int cfgItemHeight = this.valueList.ItemHeight;
			// A positive configured ItemHeight takes precedence over both the measured and the
			// touch heights.
			if ( cfgItemHeight > 0 )
				return cfgItemHeight;

			return maxItemHeight;
		}
		#endregion GetItemHeight
        
		#region Initialize

		private void Initialize( )
		{
			// Reset the mru item list so any changes in the mru when the drop
			// down is not showing will get updated when showing it.
			// 
			if ( null != mruItems )
				mruItems.Clear( );

			this.lastMouseDownItemElement   = null;

			// Highlight an appropriate item based on the mru list.
			//
			this.highlightItemIndex = this.InitialHighlightItemIndex;

			// Initialize the ScrollContext's scroll position. 
			//
			this.ScrollManager.SetScrollPosition( this.highlightItemIndex );

			this.mouseHasEnteredControl = false;

			this.lastMouseDownWasOnCheckBox = false;

			this.ScrollManager.IsDirty = true;

            IValueListOwner owner = this.ValueListOwner;
			if ( null != owner )
			{
				// Parenting to the owner control makes the dropdown follow that control's lifetime
				// and font source.
				this.Parent  = owner.Control;
				
				// Just resolve the font as that's the only thing we use on the value list
				// dropdown.
				// 
				AppearanceData appData = new AppearanceData( );

				AppearancePropFlags flags = AppearancePropFlags.FontData;
				owner.ResolveValueListAppearance( ref appData, flags );

				this.SetFont( ref appData );

				// Get the ScrollBarLook from the owner.
				//
				this.ScrollManager.ScrollBarLook = owner.ScrollBarLook;
				this.ScrollManager.ViewStyle = owner.ScrollBarViewStyle;

				// Get the image transparent color from the owner of the element being edited.
				EmbeddableEditorBase editor = owner as EmbeddableEditorBase;
				if (editor != null )
				{
					EmbeddableUIElementBase uiel = editor.ElementBeingEdited;
                    EmbeddableEditorOwnerBase uielOwner = uiel != null ? uiel.Owner : null;
                    object ownerContext = uiel != null ? uiel.OwnerContext : null;
					this.imageTransparentColor = uielOwner != null ? uielOwner.GetImageTransparentColor(ownerContext) : this.imageTransparentColor;
				}
			}
		}
		#endregion Initialize

		#region InternalOnMouseWheel

		internal void InternalOnMouseWheel( MouseEventArgs args )
		{
			this.OnMouseWheel( args );
		}

		#endregion InternalOnMouseWheel

		#region IsItemInView

		public bool IsItemInView( int index )
		{
			int scrollPosition = this.ScrollManager.ScrollPosition;
			
			// If the specified index is before the scroll position, then the
			// item is not in view.
			//
			if ( index < scrollPosition )
				return false;

			int height = 0;
			
			ValueListDropDownItemsCollection items = this.Items;
			int itemCount = items.Count;

			ValueListItemMetrics metrics = this.valueList.ItemMetrics;
			
			// Get the height of the dropdown
			//
			int elementThrowHeight = this.UIElement.RectInsideBorders.Height;
			// Same zoom adjustment as in BringItemIntoView, so the visible height and item sizes
			// share units.
			if ( ! this.UIElement.ControlRectangeIsScaledDown )
				elementThrowHeight = Utilities.GetZoomedValue( elementThrowHeight, this.ZoomFactor, true );

			// Add up the heights of all the items after the scroll position upto and
			// including the passed-in item's height. If the cumulative height is greater
			// than the drop down's height, then the item is not in view.
			//
			for ( int i = scrollPosition; i < itemCount; i++ )
			{
				ValueListItem item = items[ i ];
				Size itemSize = metrics.GetItemSize( item, i );

				height += itemSize.Height;

				// The check runs before the index match, so an item that only partly fits at the
				// bottom counts as not in view.
				if ( height >= elementThrowHeight )
					return false;

				if ( i == index )
					return true;
			}

			return false;
		}
		#endregion IsItemInView

		#region IsMRUItemVisible
		
        internal bool IsMRUItemVisible( ValueListItem valueListItem, int startIndex, out int listIndex )
        {
			listIndex = -1;

			if ( null == valueListItem || !this.HasMRUItems )
				return false;

			List<ValueListItem> mruList = this.MRUItems;

			int mruListCount = mruList.Count;

			if ( startIndex >= mruListCount )
				return false;

			int index = mruList.IndexOf( valueListItem );

			if ( index < 0 )
				return false;

			ValueListDropDownItemsCollection items = this.Items;
			
			ValueListItemMetrics	metrics	 = this.valueList.ItemMetrics;
			
			// Get the size of the dropdown inside its borders
			//
			Size dropDownSize = this.UIElement.RectInsideBorders.Size;
			
			int height = 0;

			// MRU items come first in the dropdown items, so positions below the MRU count map one
			// to one onto the MRU list.
			for ( int i = startIndex; i < mruListCount; i++ )
			{
				ValueListItem valueListItem2 = items[ i ];
		
				if ( ReferenceEquals( valueListItem2, valueListItem ) )
				{
					listIndex = i;
					
					return true;
				}
					
				Size itemSize = metrics.GetItemSize( valueListItem2 );

				height += itemSize.Height;

				// Once the summed height passes the visible area, any later MRU entry is scrolled
				// out of view and cannot be hot tracked there.
				if ( height > dropDownSize.Height )
					return false;
			}

			return false;
		}
		#endregion IsMRUItemVisible
        
		#region OnCloseUp
		/// <summary>
		/// Called when the <see cref="ValueListDropDown"/> is closed up.
		/// </summary>
        protected virtual void OnCloseUp(bool closeDropDownManager)
        {
			if ( null != this.toolStripOverflow )
				this.AttachToolStripOverflow( this.toolStripOverflow, false );

			// Re-entrant calls return at once; the overflow is still detached before this check.
			if ( this.isInOnCloseUp)
                return;

            try
            {
                this.isInOnCloseUp = true;

                IValueListOwner owner = this.ValueListOwner;

                if ( null != owner )
                {
					// The owner is told of the close up only after the manager closes, and a still
					// open dropdown afterwards means the owner kept it open, so capture and timers
					// stay.
					if ( closeDropDownManager )
						DropDownManager.CloseDropDown( owner.Control );

                    owner.OnCloseUp();

                    // If the value list owner kept the drop down open, don't proceed.
                    // 
                    if ( this.IsDroppedDown )
                        return;
                }

                if (this.Capture)
                    this.UIElement.TerminateCapture();

                Utilities.SetControlCapture(this, false);

                // Kill the drag scroll timer.
                //
                this.ScrollManager.KillDragScrollTimer(false);
            }
            finally
            {
                // The auto close up timer is stopped even when the owner kept the dropdown open,
                // as this runs in finally.
                this.CreateAutoCloseUpTimer(false);
                this.isInOnCloseUp = false;
            }
        }

		#endregion OnCloseUp

		#region OnDropDownManagerCloseUp

		private void OnDropDownManagerCloseUp( object sender, EventArgs e )
		{
			this.OnCloseUp( false );
		}

		#endregion OnDropDownManagerCloseUp

		#region EditorTextChangedHelper

		internal void EditorTextChangedHelper( int index )
        {
        }
		#endregion EditorTextChangedHelper

		#region Event Handlers

		#region OnMouseEnterElement

		protected override void OnMouseEnterElement(UIElementEventArgs e)
		{
			// Entering during the drop down itself does not count, so a pointer already under the
			// new dropdown cannot select and close on release.
			if ( ! this.isDroppingDown )
				this.mouseHasEnteredControl = true;

			base.OnMouseEnterElement ( e );
		}
		#endregion OnMouseEnterElement

		#region OnMouseDown

		protected override void OnMouseDown ( MouseEventArgs e )
        {
			base.OnMouseDown( e );

			// Close up if the mouse was pressed outside the dropdown.
			//
			UIElement dropdownUIElem = this.UIElement;
			// The UIElement rectangle is unzoomed, so it is scaled to client coordinates before
			// the hit test.
			Rectangle dropdownBounds = null != dropdownUIElem ? Utilities.GetRectangleForZoomFactor( dropdownUIElem.Rect, this.ZoomFactor, false ) : Rectangle.FromLTRB( 0, 0, this.Size.Width, this.Size.Height );

			if ( ! dropdownBounds.Contains( e.Location ) )
			{
				IValueList list = this.valueList;
				if ( null != list )
					list.CloseUp( );
			}
		}

		#endregion OnMouseDown

		#region OnMouseMove

		protected override void OnMouseMove ( MouseEventArgs e )
		{
			// Call the base first.
			//
			base.OnMouseMove(e);

			// If the mouse has entered the dropdown control, then scroll while the mouse is
			// down and the mouse is above or below the dropdown control.
			//
			if (this.mouseHasEnteredControl && e.Button == MouseButtons.Left)
			{
				if ( null != this.mainElement )
				{
					UIElement elem = this.mainElement.ElementWithMouseCapture;

					// If the mouse is captured by the scrollbar then don't do the scrolling below. Just
					// kill the drag scroll timer and return.
					// 
					if ( null != elem && null != elem.GetAncestor( typeof( ScrollBarUIElement ) ) )
					{
						this.ScrollManager.KillDragScrollTimer( false );
						return;
					}
				}

				// If the mouse pointer is below or above the dropdown, setup a
				// timer to scroll the list.
                //
                Point pt = new Point(e.X, e.Y);
                
				Rectangle ddRect = Utilities.GetRectangleForZoomFactor( this.UIElement.Rect, 
					this.ZoomFactor, false );
				// Above the top or below the bottom starts drag scrolling, with speed from the
				// distance; inside, the drag scroll is stopped.
				if ( pt.Y < 0 || pt.Y > ddRect.Bottom )
				{
					int scrollDirection = pt.Y < 0 ? -1 : 1;
					int distance = pt.Y < 0 ? Math.Abs( pt.Y ) : pt.Y - ddRect.Bottom;

					this.ScrollManager.OnDragScrollPositionChanged( distance, scrollDirection );
				}
				else
				{
					this.ScrollManager.OnDragScrollPositionChanged( 0, 0 );
				}
			}
			else
			{
				// Kill the timer if it's enabled.
				//
				this.ScrollManager.KillDragScrollTimer( false );
			}
		}
		#endregion OnMouseMove
		
		#region OnMouseUp

		protected override void OnMouseUp ( MouseEventArgs e )
		{
			// Get the captured UI element before calling the base class' implementation.
			// 
			UIElement capturedUIElem = null;
			// The captured element is read before the base call, which ends the capture.
			ControlUIElementBase controlElement = this.ControlUIElement;
			if ( null != controlElement )
				capturedUIElem = controlElement.ElementWithMouseCapture;

			// Call the base class' impelmenation first.
			//
			base.OnMouseUp ( e );

			// Releasing a dragged scroll thumb must not select or close.
			if ( capturedUIElem is ScrollThumbUIElement  )
				return;

			// Get the item at the specified point.
			//
			if ( MouseButtons.Left == e.Button )
			{
                // Only a release after the pointer entered, with capture held, closes; a click
                // that opened the dropdown and was released outside does not.
                bool closeUp = this.mouseHasEnteredControl && this.Capture;

				ValueListDropDown.CheckBoxInfo checkBoxInfo = this.valueList.CheckBoxInfo;
				// With Item as the check area, or CheckBox when the press was on a check box, the
				// click toggles a check and keeps the list open.
				if ( null != checkBoxInfo && ( ItemCheckArea.Item == checkBoxInfo.ItemCheckArea
						 || ItemCheckArea.CheckBox == checkBoxInfo.ItemCheckArea
						 && this.LastMouseDownWasOnCheckBox ) )
					closeUp = false;

                Point pt = new Point(e.X, e.Y);

				ValueListItem tmpselItem = this.SelectedItem;
				
                // Hit test against the mouse coordinates and fall back to the item
                // the mouse was pressed down on.
                //
                ValueListItem item = null;
                ValueListItemUIElement lastMouseDownItemElement = this.LastMouseDownItemElement;
				
                // The release may be off any item after a drag, so the pressed item is used then.
                ValueListItem itemUnderMouse = this.ValueListItemFromPoint( pt );
                if ( null != itemUnderMouse )
					item = itemUnderMouse;
                else
                    item = (null != lastMouseDownItemElement) ? lastMouseDownItemElement.ValueListItem : null;

				// Only select the item if the item under the mouse is not the one that
				// is already selected.
				//
				if ( null != item && item != tmpselItem )
                    this.SelectItemByMouse( item );

				if ( closeUp )
				{
					this.OnCloseUp( true );
				}
			}
		}
		#endregion OnMouseUp

		#region OnMouseWheel

		protected override void OnMouseWheel ( MouseEventArgs e )
		{
			base.OnMouseWheel(e);

            HandledMouseEventArgs ehev = e as HandledMouseEventArgs;
            // A wheel message already handled elsewhere is ignored, and marking it handled stops
            // it reaching parents.
            if ( null != ehev )
            {
                if (ehev.Handled)
                    return;

                ehev.Handled = true;
            }

			int direction = e.Delta > 0 ? -1 : 1;
			// Scrolls by the system lines setting, at least one, against the wheel direction: a
			// positive delta with 3 lines gives -3.
			int delta = direction * Math.Max( 1, SystemInformation.MouseWheelScrollLines );
			
			this.ScrollManager.DoDragScroll( delta );
		}
		#endregion OnMouseWheel

		#region OnSelectedIndexChanged
		
		/// <summary>
		/// Fires the SelectedIndexChanged event.
		/// </summary>
		protected virtual void OnSelectedIndexChanged( )
		{
			this.valueList.ProcessSelectedIndexChanged( this.selectedIndex, false, false );
		}
		#endregion OnSelectedIndexChanged

		#region OnSelectionChangeCommitted

		/// <summary>
		/// Called when the selection change is committed.
		/// </summary>
		protected virtual void OnSelectionChangeCommitted( )
		{
			this.valueList.ProcessSelectionChangeCommitted( );
		}
		#endregion // OnSelectionChangeCommitted

		#region OnResize

		protected override void OnResize ( EventArgs e )
		{
			base.OnResize ( e );

			this.ScrollManager.IsDirty = true;

			// Recalculate the scroll metrics since the dropdown got resized.
			//
			this.ScrollManager.RecalculateMetrics( );
		}
		#endregion OnResize

		#region OnKeyDown

		protected override void OnKeyDown( KeyEventArgs e )
		{
			EditorWithCombo ewc = this.ValueListOwner as EditorWithCombo;
			if ( null != ewc )
				ewc.InternalOnEmbeddableTextBoxListenerKeyDown( e );

			if ( ! e.Handled )
				base.OnKeyDown( e );
		}

		#endregion // OnKeyDown

		#region IsInputKey

		protected override bool IsInputKey( Keys keyData )
		{
			EditorWithCombo ewc = this.ValueListOwner as EditorWithCombo;
			bool isInputKey = null != ewc ? ewc.IsInputKey( keyData ) : false;

			return isInputKey || base.IsInputKey( keyData );
		}

		#endregion // IsInputKey

		#endregion Event Handlers

		#region PerfomAction

		public bool PerformAction( ValueListDropDownAction actionCode )
		{
			return this.PerformAction( actionCode, false, false );
		}

		public bool PerformAction( ValueListDropDownAction actionCode, bool shift, bool control )
		{
			int highlightItemIndex = this.HighlightItemIndex;
			int maxDropDownItems   = this.MaxDropDownItems;
			int scrollPosition	   = this.ScrollManager.ScrollPosition;

			// This is the last valid index, -1 for an empty list.
			int count = this.Items.Count - 1;

			bool processed = false;
			
			switch (actionCode)
			{						
				case ValueListDropDownAction.SelectFirstItem:
				case ValueListDropDownAction.SelectLastItem:
				case ValueListDropDownAction.SelectNextItem:
				case ValueListDropDownAction.SelectPreviousItem:
				case ValueListDropDownAction.PageUp:
				case ValueListDropDownAction.PageDown:

					int newIndex = highlightItemIndex;

					if ( actionCode == ValueListDropDownAction.SelectFirstItem
						 || actionCode == ValueListDropDownAction.SelectLastItem )
					{
						bool first = actionCode == ValueListDropDownAction.SelectFirstItem;
						
						newIndex = first ? 0 : count;
					}
					else if ( actionCode == ValueListDropDownAction.SelectPreviousItem )
					{
						newIndex -= 1;
					}
					else if ( actionCode == ValueListDropDownAction.SelectNextItem )
					{
						newIndex += 1;
					}
					else if ( actionCode == ValueListDropDownAction.PageUp )
					{
						newIndex -= maxDropDownItems;
					}
					else if ( actionCode == ValueListDropDownAction.PageDown )
					{
						newIndex += maxDropDownItems;
					}

					// An unchanged index skips the clamp, so a highlight of -1 with no move stays
					// -1.
					if ( newIndex != highlightItemIndex )
					{
						// Verify the index
						//
						newIndex   = Math.Min( newIndex, count );
						newIndex   = Math.Max( newIndex, 0 );

						// New index
						//
						this.HighlightItemIndex = newIndex;
						this.SelectItemByKeyboard( this.highlightItemIndex, actionCode );

						processed  = true;
					}
					break;

				case ValueListDropDownAction.CommitSelection:
					this.OnSelectionChangeCommitted( );
					processed = true;
					break;

				case ValueListDropDownAction.CloseDropDown:
					this.OnCloseUp( true );
					processed = true;
					break;			
			}

			if ( processed )
				this.UIElement.DirtyChildElements( );

			return processed;
		}

		#endregion PerformAction 

		#region SelectItemByKeyboard

		internal void SelectItemByKeyboard( int index, ValueListDropDownAction keyAction )
		{
			this.SelectItemByKeyboard( index, keyAction, false );
		}

		internal void SelectItemByKeyboard( int index, ValueListDropDownAction keyAction, bool setHighlightItemIndex )
		{
			ValueListDropDownItemsCollection items = this.Items;

			if ( index < 0 || index >= items.Count )
				return;

			ValueListItem item = items[ index ];

			// Select the item if its a part of the value list. In the drop down list, the mru
			// items are duplicated
			//
			int trueIndex = this.ValueListItems.IndexOf( item );
			if ( trueIndex >= 0 )
            {
				if ( setHighlightItemIndex )
					this.HighlightItemIndex = index;
                
                this.SetSelectedIndexHelper( trueIndex, false );

                this.BringItemIntoView( index, keyAction );
            }
		}

		internal void SelectItemByKeyboard( int actualIndex, int mruListIndex, int mruItemCount )
		{
			// The dropdown row is the value list index shifted past the MRU block.
			int index = actualIndex + mruItemCount;

			ValueListDropDownItemsCollection items = this.Items;

			// Verify the index
			//
			if ( index < 0 || index >= items.Count )
				return;

			ValueListItem item = items[ index ];
			
			if ( actualIndex >= 0 )
			{
				// Set the highligh item index to the mru list index if mru list index is specified,
				// otherwise set it to actualIndex + number of mru list items.
				//
				this.HighlightItemIndex = mruListIndex >= 0 ? mruListIndex : index;

				this.SetSelectedIndexHelper( actualIndex, false );

				this.BringItemIntoView( this.HighlightItemIndex, ValueListDropDownAction.SelectNextItem );
                
				this.UIElement.DirtyChildElements( );
			}
		}
		#endregion SelectItemByKeyboard

		#region SelectItemByMouse

		internal void SelectItemByMouse( ValueListItem valueListItem )
		{
			int index = this.ValueListItems.IndexOf( valueListItem );
			if ( index >= 0 )
			{
				// Don't commit the selection change when the user only checked or unchecked
				// an item. See the ItemCheckArea logic below.
				// 
				ValueListDropDown.CheckBoxInfo cbi = this.valueList.CheckBoxInfo;
				// With no check box info the check area defaults to CheckBox, committing unless
				// the press was on a check box.
				ItemCheckArea checkArea = null != cbi ? cbi.ItemCheckArea : ItemCheckArea.CheckBox;
				bool mouseOverCB = this.LastMouseDownWasOnCheckBox;

				bool commitSelChanged = true;
				switch ( checkArea )
				{
					case ItemCheckArea.CheckBox:
						// In case of check box check area, if user clicked on the check box,
						// don't commit the selection changed.
						//
						if ( mouseOverCB )
							commitSelChanged = false;
						break;
					case ItemCheckArea.Item:
						commitSelChanged = false;
						break;
				}

				// Selection always changes, even when the commit is skipped for a check toggle.
				this.SetSelectedIndexHelper( index, false );

				if ( commitSelChanged )
				{
					EditorWithCombo ewc = this.ValueListOwner as EditorWithCombo;
					// Recorded before the commit so handlers can tell the commit came from a mouse
					// click.
					if ( null != ewc )
						ewc.LastSelectionChangeCommittedTrigger = SelectionChangeCommittedTrigger.MouseClick;

					this.OnSelectionChangeCommitted( );
				}
			}
		}
		#endregion SelectItemByMouse

		#region ValueListItemFromPoint

		public ValueListItem ValueListItemFromPoint( int X, int Y )
		{
			return this.ValueListItemFromPoint( new Point( X, Y ) );
		}

		public ValueListItem ValueListItemFromPoint( Point point ) 
		{
			if ( ! this.IsDroppedDown )
				return null;

			ValueListDropDownUIElement element = this.UIElement;

			// Hit tests can land on a child of an item, so the walk goes up to the enclosing item
			// element.
			UIElement elementHit = element.ElementFromPoint( point ) as UIElement;

			// Walk up the element tree till we find the ValueListItemElement.
			//
			while ( null != elementHit ) 
			{
				ValueListItemUIElement valueListItemElement = elementHit as ValueListItemUIElement;

				if ( null != valueListItemElement )
					return valueListItemElement.ValueListItem;

				elementHit = elementHit.Parent;
			}

			return null;
		}		
		#endregion ValueListItemFromPoint

		#region VerifySelectedIndex
		private void VerifySelectedIndex ( ref int selectedIndex )
		{
			if ( selectedIndex >= 0 )
			{
				int count = ((DisposableObjectCollectionBase)this.ValueListItems).Count;
				if ( selectedIndex >= count )
					selectedIndex = - 1;
			}
		}
		#endregion VerifySelectedIndex

		#region SetFont

		internal void SetFont( ref AppearanceData appData )
		{
			IValueListOwner owner = this.ValueListOwner;
			if ( null == owner || null == owner.Control )
				return;

			// Initialize the Font of the dropdown from the owner control and
			// then merge in the settings from the appearance data.
			//
            this.Font = owner.Control.Font;
            if ( appData.HasFontData )
            {
                // Owner font first, then the resolved font settings on top; a null result keeps
                // the owner font.
                Font newFont = appData.CreateFont(this.Font);
                if (newFont != null)
                    this.Font = newFont;
            }
		}
		#endregion SetFont

		#region Dispose

		/// <summary>
		/// Overridden. Called to dispose of this object
		/// </summary>
		/// <param name="disposing">Set to true to release managed resources</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != scrollManager )
					scrollManager.Dispose( );

				this.CreateAutoCloseUpTimer( false );

				// Unhooks the value list events, since the value list can outlive this dropdown.
				this.valueList.ListChanged -= new ValueListChangedEventHandler( this.ValueList_ListChanged );
				( (SubObjectBase)this.valueList ).SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.ValueList_SubObjectPropChanged );

                if (null != this.toolStripOverflow)
                    this.AttachToolStripOverflow(this.toolStripOverflow, false);
			}

			// Call the base class' dispose method.
			//
			base.Dispose( disposing );
		}

		#endregion // Dispose

        #region CreateAutoCloseUpTimer

        private void CreateAutoCloseUpTimer(bool create)
        {
            if (!create)
            {
                if (null != this.autoCloseUpTimer)
                {
                    this.autoCloseUpTimer.Tick -= new EventHandler(this.OnAutoCloseUpTimerTick);
                    this.autoCloseUpTimer.Dispose();
                    this.autoCloseUpTimer = null;
                }
            }
            else
            {
                if (null == this.autoCloseUpTimer)
                {
                    this.autoCloseUpTimer = Utilities.CreateTimer();
                    // Polled every 100 ms because losing the active form raises nothing on the
                    // dropdown.
                    this.autoCloseUpTimer.Interval = 100;
                    this.autoCloseUpTimer.Tick += new EventHandler(this.OnAutoCloseUpTimerTick);
                    this.autoCloseUpTimer.Enabled = true;
                }
            }
        }

        private void OnAutoCloseUpTimerTick(object sender, EventArgs e)
        {
            IValueListOwner owner = this.ValueListOwner;
            Control ownerControl = null != owner ? owner.Control : null;
			
			// Don't close up when the owner is a layered window form that can't be activated.
			// 
			bool cannotActivate = false;
			LayeredWindowForm layeredWindow = ownerControl as LayeredWindowForm;
			if ( null != layeredWindow )
				cannotActivate = ! layeredWindow.CanActivate;

			Control parent = Utilities.GetParent( ownerControl );

            // If the control is no longer part of the active form, then close up the dropdown.
            //
            if ( null != ownerControl && ! Utilities.IsControlOnActiveForm( ownerControl )
				// Also make sure we're not on a dropdown form.
				//
				&& ! IsControlOnActiveDropDownForm( ownerControl )
				&& ! IsControlParentedInMdiContainer( ownerControl )
				// The control may be on a ToolStripOverflow, in which case it won't be
				// a child of the active form.
				// 
				&& ! ( parent is ToolStripOverflow && this.toolStripOverflow == parent ) 
				&& ! cannotActivate )
                this.DoCloseUp(true);
        }

		private static bool IsControlOnActiveDropDownForm( Control control )
		{
			try
			{
				// Form.ActiveForm demands UI permission; the assert lets this run in partial
				// trust, and any exception yields false.
				UIPermission perm = new UIPermission( UIPermissionWindow.AllWindows );
				perm.Assert( );

				if ( null != control )
				{
					Form activeForm = Form.ActiveForm;
					if ( null == activeForm )
						return false;

					// Walk up the tree and find if we come across a combo dropdown form.
					//
					for ( Control parent = control.Parent; null != parent; parent = parent.Parent )
					{
						if ( parent is DropDownManager.DropDownFormBase )
						{
							if ( parent == activeForm )
								return true;

							Form parentDDForm = ((Form)parent).Owner;
							while ( null != parentDDForm )
							{
								// We found the active form in the drop down form's ancestor chain.
								// Return true.
								//
								if ( activeForm == parentDDForm )
									return true;
							
								if ( parentDDForm.IsMdiChild )
								{
									Form mdiParent = parentDDForm.MdiParent;
									// An MDI child only leads up to the active form when it is its
									// parent's active child.
									if ( null == mdiParent || mdiParent.ActiveMdiChild != parentDDForm )
										return false;
							
									parentDDForm = mdiParent;
								}
								else
								{
									// Use the TopLevel property to figure out if this is
									// a first level form.
									//
									parentDDForm = parentDDForm.TopLevel ? parentDDForm.Owner : parentDDForm.ParentForm;
								}
							}

							break;
						}
					}
				}
			}
			catch ( Exception )
			{
				// We don't want exception to propage. We would prefer to just not try in that case.
			}

			return false;
		}


		// Utilities.IsControlOnActiveForm returns false for a control in an mdi container,
		// so if we detect that the control is in an mdi container, then we don't close up
		// in the timer tick method.
		//
		private static bool IsControlParentedInMdiContainer( Control control )
		{
			Form f = Utilities.FindForm( control );
			// MDI children are excluded; this only looks for a form hosted inside an MDI
			// container.
			if ( null == f || f.IsMdiChild )
				return false;

			Control parent = Utilities.GetParent( f );
			if ( null == parent ) 
				return false;

			for ( ; ; )
			{
				Control parentParent = Utilities.GetParent( parent );
				if ( null == parentParent )
					break;
				else
					parent = parentParent;

				if ( parentParent is Form && ( (Form)parentParent ).IsMdiContainer  )
					return true;
			}

			// Determine if the current form is an MDI container
			if ( null != parent && parent is Form && ((Form)parent).IsMdiContainer ) 
				return true;

			return false;
		}

		#endregion CreateAutoCloseUpTimer

		#region ValueList_ListChanged

		private void ValueList_ListChanged( object sender, ValueListChangedEventArgs e )
		{
            // Re-apply the filter when the list changes.
            //
			if ( this.FilteredItems.IsFiltered )
                this.RefreshFilter( );
        }

		#endregion ValueList_ListChanged

		#region ValueList_SubObjectPropChanged

		private void ValueList_SubObjectPropChanged( PropChangeInfo propChange )
		{
			// Property changes repaint only while dropped down; a closed dropdown is rebuilt on
			// the next drop down.
			if ( this.IsDroppedDown )
				this.UIElement.DirtyChildElements( true );
		}

		#endregion // ValueList_SubObjectPropChanged

		#region GetCheckBoxInfo

		internal static CheckBoxInfo GetCheckBoxInfo( ValueList valueList, EmbeddableEditorOwnerBase owner, object ownerContext, Control owningControl )
		{
			if ( null == valueList || null == owner || null == owningControl )
				return null;

			IUltraControlElement uce = owningControl as IUltraControlElement;
			ControlUIElementBase controlUIElement = null != uce ? uce.MainUIElement : null;

			Size glyphSize = UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, owner, ownerContext, controlUIElement );

			EditorCheckedListSettings checkedListSettings = owner.GetCheckedListSettings( ownerContext );
            ItemCheckArea checkArea = null != checkedListSettings 
				? checkedListSettings.ItemCheckArea : ItemCheckArea.CheckBox;

			return new CheckBoxInfo( glyphSize, valueList, checkArea );
		}
		#endregion // GetCheckBoxInfo

		#region CheckBoxInfo

		internal class CheckBoxInfo
		{
			internal CheckStyle			Style;
			internal Size				Size = Size.Empty;			
			internal ItemCheckArea		ItemCheckArea;
			internal ContentAlignment	Alignment = ContentAlignment.MiddleLeft;

			private Margins padding;

			internal CheckBoxInfo( Size size, ValueList valueList, ItemCheckArea itemCheckArea )
			{
				this.Size		= size;
				this.Style		= valueList.CheckBoxStyle;
				this.Alignment	= valueList.CheckBoxAlignment;
				this.ItemCheckArea = itemCheckArea;
			}

			public Margins Padding
			{
				get
				{
					if ( null == this.padding )
					{
						// Margins of 1 on all sides, plus 2 on the side facing the text: right for
						// left and center alignments, left for right ones. TopCenter and
						// BottomCenter keep only the 1 px.
						this.padding = new Margins( 1, 1, 1, 1, false );

						switch ( this.Alignment )
						{						
							case ContentAlignment.TopLeft:
							case ContentAlignment.MiddleLeft:
							case ContentAlignment.MiddleCenter:
							case ContentAlignment.BottomLeft:
								this.padding.Right = 2;
								break;
							case ContentAlignment.TopRight:
							case ContentAlignment.MiddleRight:
							case ContentAlignment.BottomRight:
								this.padding.Left = 2;
								break;
						}
					}

					return this.padding;
				}
			}
		}
		#endregion // CheckBoxInfo

        #region Embeddable Filter Related

		internal string FormatTextForSelection( ValueListItemUIElement valueListItemUIElement, string itemFilter )
		{
			ValueListItem item = null != valueListItemUIElement ? valueListItemUIElement.ValueListItem : null;
			if ( null == item )
				return string.Empty;

			string str = item.DisplayString;
			if ( string.IsNullOrEmpty( str ) )
				return string.Empty;

			AutoSuggestFilterModeInfo highlightInfo = null;
			if ( this.CachedTextSelections.TryGetValue( item, out highlightInfo ) )
			{
				// If the display text has xml in it, then use the escaped text.
				//
				if ( highlightInfo.DisplayTextHasXml )
					str = highlightInfo.DisplayTextEsc;

				int start = highlightInfo.SelectionStart;
				int length = highlightInfo.SelectionLength;

				// A stale cached selection past the end of the text falls back to the plain text.
				if ( start + length > str.Length )
					return str;

				// Seven extra characters as the initial capacity; the builder grows if the span
				// markup needs more.
				StringBuilder sb = new StringBuilder( str.Length + 7 );
				if ( start > 0 )
					sb.Append( str.Substring( 0, start ) );

				bool drawAsSelected = this.HighlightItemIndex == valueListItemUIElement.ListIndex;
				StyleInfo highlightStyleInfo = this.GetResolvedAutoSuggestHighlightStyleInfo( drawAsSelected );
				string si = highlightStyleInfo.ToString( );
				// The span is only emitted when the style resolves to something.
				if ( ! string.IsNullOrEmpty( si ) )
					sb.AppendFormat( @"<span style=""{0}"">", highlightStyleInfo.ToString( ) );
				sb.Append( str.Substring( start, length ) );
				if ( ! string.IsNullOrEmpty( si ) )
					sb.AppendFormat( @"</span>" );

				if ( start + length < str.Length )
					sb.Append( str.Substring( start + length ) );

				string result = sb.ToString( );
				return result;
			}

			return str;
		}

		private StyleInfo GetResolvedAutoSuggestHighlightStyleInfo( bool drawAsSelected )
		{
			AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor |
				AppearancePropFlags.FontName | AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic |
				AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize;
			AppearanceData appData = Infragistics.Win.ValueList.GetResolvedAutoSuggestHighlightAppearance( 
				this.valueList, drawAsSelected, ref requestedProps );

			StyleInfo sinfo = new StyleInfo( );

			// Flags still set in requestedProps were not resolved, so only cleared bits are
			// copied. FontSize is requested but never copied.
			if ( ( requestedProps & AppearancePropFlags.BackColor ) == 0 )
				sinfo.Appearance.BackColor = appData.BackColor;
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) == 0 )
				sinfo.Appearance.ForeColor = appData.ForeColor;
			if ( ( requestedProps & AppearancePropFlags.FontBold ) == 0 )
				sinfo.Appearance.FontData.Bold = appData.FontData.Bold;
			if ( ( requestedProps & AppearancePropFlags.FontItalic ) == 0 )
				sinfo.Appearance.FontData.Italic = appData.FontData.Italic;
			if ( ( requestedProps & AppearancePropFlags.FontUnderline ) == 0 )
				sinfo.Appearance.FontData.Underline = appData.FontData.Underline;
			if ( ( requestedProps & AppearancePropFlags.FontStrikeout ) == 0 )
				sinfo.Appearance.FontData.Strikeout = appData.FontData.Strikeout;
			if ( ( requestedProps & AppearancePropFlags.FontName ) == 0 )
				sinfo.Appearance.FontData.Name = appData.FontData.Name;

			return sinfo;
		}

		#endregion // Embeddable Filter Related

		#region ValueListDropDownControlAccessibleObject

		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance( )
		{
			return new ValueListDropDownControlAccessibleObject( this );
		}

		internal void InternalNotifyAccessibleClients( AccessibleEvents accessibleEvents, int index )
		{
			this.AccessibilityNotifyClients( accessibleEvents, index );
		}

		protected class ValueListDropDownControlAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject
		{

			public ValueListDropDownControlAccessibleObject( ValueListDropDown valueListDropDown )
				: base( valueListDropDown )
			{

			}

			private ValueListDropDown ValueListDropDown
			{
				get
				{
					return this.Owner as ValueListDropDown;
				}
			}

			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					return AccessibleRole.List;
				}
			}

			public override AccessibleObject GetChild( int index )
			{
				ValueListItemUIElement[] elements = this.GetValueListItemUIElements( );

				if ( null == elements )
					return null;

				if ( index >= 0 && index < elements.Length )
				{
					AccessibleObject accObj = elements[index].AccessibilityInstance;
					return accObj;
				}
				else
					return null;
			}

			public override int GetChildCount( )
			{
				ValueListItemUIElement[] elements = this.GetValueListItemUIElements( );

				if ( null == elements )
					return 0;

				return elements.Length;
			}

			private ValueListItemUIElement[] GetValueListItemUIElements( )
			{
				ValueListDropDown vld = this.ValueListDropDown;

				ValueListDropDownUIElement valueListDropDownUIElement = vld.UIElement;

				if ( null == valueListDropDownUIElement )
					return null;

				ValueListItemContainerUIElement valueListItemContainerUIElement =
					valueListDropDownUIElement.GetDescendant( typeof( ValueListItemContainerUIElement ) ) as ValueListItemContainerUIElement;

				if ( null == valueListItemContainerUIElement )
					return null;

				ArrayList a = new ArrayList( );

				foreach ( UIElement element in valueListItemContainerUIElement.ChildElements )
					if ( element is ValueListItemUIElement )
						a.Add( element );

				// Only direct item element children are listed, in child order, so a child id is a
				// visible row.
				ValueListItemUIElement[] b = a.ToArray( typeof( ValueListItemUIElement ) ) as ValueListItemUIElement[];

				return b;
			}
		}

		#endregion // ValueListDropDownControlAccessibleObject

		#region ApplyFilter

		internal int ApplyFilter( string text, AutoSuggestFilterMode filterMode, bool apply )
		{
			int newIndex = this.FilteredItems.Reset( text, filterMode );
			this.OnFilterApplied( apply );
			// When not applied, the filter still resets but the caller gets -1.
			return apply ? newIndex : -1;
		}

		internal void RefreshFilter( )
		{
			this.FilteredItems.Reset( );
			this.OnFilterApplied( true );
		}

		private void OnFilterApplied( bool apply )
		{
			if ( apply && this.IsDroppedDown )
				this.ShowHelper( this.lastEditRectLocation, -1, false );

			this.UIElement.DirtyChildElements( true );
		}

		#endregion // ApplyFilter 

		#region FilteredItems

		internal FilteredValueListDropDownItemsCollection FilteredItems
		{
			get
			{
				if ( null == this.filteredItems )
					this.filteredItems = new FilteredValueListDropDownItemsCollection( this );
				return this.filteredItems;
			}
		}

		internal bool HasFilteredItemsCollectionBeenCreated
		{
			get
			{
				return null != this.filteredItems;
			}
		}

		#endregion // FilteredItems

		#region CachedTextSelections

        internal Dictionary<ValueListItem, AutoSuggestFilterModeInfo> CachedTextSelections
		{
			get
			{
				if ( null == this.cachedTextSelections )
					this.cachedTextSelections = new Dictionary<ValueListItem, AutoSuggestFilterModeInfo>( );

				return this.cachedTextSelections;
			}
		}

		#endregion // CachedTextSelections

        #region ShouldItemsUseFormattedTextElement

        internal bool ShouldItemsUseFormattedTextElement( out string itemFilter )
        {
            itemFilter = string.Empty;

            if ( null == this.filteredItems )
                return false;

            AutoSuggestFilterMode filterMode = this.filteredItems.FilterMode;
            if ( ! this.ValueList.ShouldFormatFilteredItems( filterMode ) )
                return false;

            itemFilter = this.filteredItems.ItemFilter;
            return ! string.IsNullOrEmpty( itemFilter );
        }

        #endregion // ShouldItemsUseFormattedTextElement

        #region Touch Related

        #region IGestureConsumer Members

        int IGestureConsumer.ConvertItemsToScrollUnits(UIElement containerElement, Orientation orientation, int items)
        {
            // Each item is one unit of scrolling
            return items;
        }

        int IGestureConsumer.ConvertPixelsToScrollUnits(UIElement containerElement, Orientation orientation, int pixels)
        {
            if (containerElement == null)
                return pixels;

            int itemHeight = 1;
            ValueList valueList = this.ValueList;
            ValueListItemMetrics metrics = valueList != null ? valueList.ItemMetrics : null;

            if (metrics != null)
                itemHeight = Math.Max(metrics.GetItemSize(null).Height, 1);
            
            // Pixels become whole items by integer division; at 20 px per item, 45 px scrolls 2
            // units. Item height is at least 1, so no division by zero.
            return pixels / itemHeight;
        }

        GestureInfo IGestureConsumer.GetGestureInfo(Point clientPos)
        {
            GestureInfo info = null;
            UIElement rootElement = this.UIElement;
            UIElement element = rootElement != null ? rootElement.ElementFromPoint(clientPos) : null;

            GestureModes supportedModes = GestureModes.All;
            UIElement itemContainerElement = null;

            while (element != null)
            {
                // Gestures over the scrollbar are disabled so they don't compete with the
                // scrollbar's own handling.
                if (element is ScrollBarUIElement)
                {
                    supportedModes = GestureModes.None;
                    break;
                }

                itemContainerElement = element as ValueListItemContainerUIElement;

                if (itemContainerElement != null)
                    break;

                element = element.Parent;
            }

            ScrollBarInfo vScrollBarInfo = this.ScrollManager.HasVScrollBarInfo ? this.ScrollManager.VScrollBarInfo : null;

            // A disabled vertical scrollbar is not offered for gesture scrolling.
            if (vScrollBarInfo != null && !vScrollBarInfo.EnabledResolved)
                vScrollBarInfo = null;

            info = new GestureInfo(null, vScrollBarInfo, supportedModes, itemContainerElement);

            return info;
        }
        #region StartDragSelection

        bool IGestureConsumer.StartDragSelection(UIElement containerElement, Keys modifierKeys, out IEnumerable<ISelectableItem> initialSelection, out Type selectableItemType)
        {
            initialSelection = null;
            selectableItemType = null;
            return false;
        }
        #endregion

        bool IGestureConsumer.GesturesEnabled
        {
            get 
            { 
                if (this.Enabled == false)
                    return false;

                ValueListDropDownUltraControl dropDownUltraControl = this.ValueListDropDownUltraControl;
                IGestureConsumer igc = dropDownUltraControl.OwnerUltraControl as IGestureConsumer;
                
                // Gestures follow the owning control's setting; without a gesture consuming owner
                // they are off.
                return igc != null && igc.GesturesEnabled;
            }
        }

        bool IGestureConsumer.SupportsPressAndHold(Point clientPos)
        {
            return false;
        }

        SupportedPanningActions IGestureConsumer.GetSupportedPanningActions(UIElement containerElement, Point clientPos)
        {
            SupportedPanningActions actions = SupportedPanningActions.None;
            
            if (containerElement == null)
                return actions;

            ScrollBarInfo vScrollBarInfo = this.ScrollManager.HasVScrollBarInfo ? this.ScrollManager.VScrollBarInfo : null;

            if (vScrollBarInfo != null && vScrollBarInfo.EnabledResolved)
                actions = actions | SupportedPanningActions.VerticalScrolling;

            return actions;
        }

        bool IGestureConsumer.PerformDefaultAction(GestureEventArgs eventArgs)
        {
            return false;
        }

        void IGestureConsumer.StartGesture(Gesture gesture)
        {
        }

        void IGestureConsumer.RaiseEvent(GestureEventIds eventId, EventArgs eventArgs)
        {
            UltraControlBase ultraControl = this.ValueListDropDownUltraControl.OwnerUltraControl as UltraControlBase;
            if (ultraControl != null)
                UltraControlBase.RaiseGestureEvent(ultraControl, eventId, eventArgs);
        }

        #endregion
        #endregion // Touch Related

        #region CreateUIAutomationProvider

        protected override IRawElementProviderFragment CreateUIAutomationProvider(Object context)
        {
            // Only this control gets the stub provider; other contexts use the base.
            if (context == this)
            {
                return new ValueListDropDownUIAProviderStub(this).Provider;
            }

            return base.CreateUIAutomationProvider(context);
        }
        #endregion //CreateUIAutomationProvider

        #region Delegates

        private delegate bool DelayedDoDropDownHandler(Rectangle editRect, int index);

        #endregion // Delegates
    }

}
