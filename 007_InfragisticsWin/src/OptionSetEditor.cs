using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Automation.Provider;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;



namespace Infragistics.Win
{
    /// <summary>
    ///    An editor that displays the items of a value list as a set of option buttons
    ///    from which a single value can be selected.
    /// </summary>
    /// <remarks>
    /// 	<p class="body">Be aware that editor instances can be shared between different controls and even when wrapped in separate <see cref="EditorWithCombo"/> fields that are added to the control.</p>
    /// </remarks>
    public class OptionSetEditor : EmbeddableEditorBase, IValueListOwner
    {
        #region Member Variables

        /// <summary>
        /// Internal spacing constant shared with the option button layout code.
        /// </summary>
        internal const int OPTION_BUTTON_INTRA_TEXT_PADDING = 4;

        private const int defaultHorizontalItemSpacing = 0;
        private const int defaultVerticalItemSpacing = 0;
        private const int defaultTextIndentation = 0;

        private int verticalItemSpacing;
        private int horizontalItemSpacing;
        private int textIndentation;
        private int maxColumnWidth;
        private int minColumnWidth;
        private object currentValue;
        /// <summary>
        /// True only while OnBeforeExitEditMode clears the list selection.
        /// </summary>
        private bool suppressEventFiring;
        /// <summary>
        /// Starts at the origin; ShouldSerializeItemOrigin treats an empty point as the default.
        /// </summary>
        private Point itemOrigin = new Point(0, 0);
        /// <summary>
        /// -1 means no option has keyboard focus; OnAfterEnterEditMode moves it to 0 when the list
        /// has items.
        /// </summary>
        private int focusedIndex = -1;

        #endregion //Member Variables

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="OptionSetEditor"/>.
        /// </summary>
        public OptionSetEditor() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="OptionSetEditor"/> with the specified default owner.
        /// </summary>
        /// <param name="defaultOwner">The default owner of the editor.</param>
        public OptionSetEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
        {
            this.EditorSharedObjectName = "OptionSetEditor";
        }

        #endregion //Constructors

        #region Internal interface implementation

        #region Infragistics.Win.IValueListOwner
        void IValueListOwner.OnCloseUp()
        { }

        void IValueListOwner.OnListGotFocus()
        { }

        void IValueListOwner.OnSelectedItemChanged()
        {
            // If we do not have an ElementBeingEdited we should no-op here.
            //
            if ( this.ElementBeingEdited != null )
            {
                EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
                object ownerContext = this.ElementBeingEdited.OwnerContext;
                IValueList valueList = owner.GetValueList( ownerContext );

                if ( valueList == null )
                    return;



                // suppressEventFiring is set only while OnBeforeExitEditMode clears the selection.
                // Clearing the list on exit must not look like a user choice to the host, and must
                // not wipe currentValue before it is committed.
                if ( this.suppressEventFiring == false )
                    // notify host of an apparent selection change
                    this.RaiseSelectionChangedEvent();

                // notify accessibility clients of selection change
                //
                owner.AccessibilityNotifyClients(
                    ownerContext, AccessibleEvents.Selection );

                // -1 means no item is selected; that maps to a null value rather than to an index
                // lookup.
                object newValue = valueList.SelectedItemIndex == -1
                    ? null : valueList.GetValue( valueList.SelectedItemIndex );

                // The value changed event fires only when the value really differs, so reselecting
                // the current item raises nothing.
                if ( this.suppressEventFiring == false &&
                    !AreValuesEqual(newValue, this.CurrentValue) )
                {
                    this.currentValue = newValue;

                    this.RaiseValueChangedEvent();
                }

                // dirty the element being edited
                //
                if ( this.ElementBeingEdited != null )
                    this.ElementBeingEdited.DirtyChildElements( true );
            }
        }

        void IValueListOwner.OnSelectionChangeCommitted()
        { }

        void IValueListOwner.ResolveValueListAppearance( 
            ref AppearanceData appData, AppearancePropFlags requestedProps )
        { }

        Control IValueListOwner.Control
        {
            get { return null; }
        }

        IUltraControl IValueListOwner.UltraControl
        {
            get
            {
                // UIA looks up the control through the element's control element; with no element
                // being edited it returns null.
                EmbeddableUIElementBase element = this.ElementBeingEdited as EmbeddableUIElementBase;
                ControlUIElementBase element2 = element != null ? element.ControlElement : null;

                return element2 == null ? null : element2.UltraControl;
            }
        }

        Control IValueListOwner.EditControl
        {
            get { return null; }
        }

        ImageList IValueListOwner.ImageList
        {
            get 
			{
                return this.ElementBeingEdited != null
                    ? this.ElementBeingEdited.Owner.GetImageList(this.ElementBeingEdited.OwnerContext)
					: null;
			}
        }

        bool IValueListOwner.IsDropDownList
        {
            get { return false; }
        }

        Size IValueListOwner.SizeOfImages
        {
            get { return new Size(); }
        }

        ValueListsCollection IValueListOwner.ValueLists
        {
            get { return null; }
        }

        ScrollBarLook IValueListOwner.ScrollBarLook
        {
            get { return null; }
        }

        ScrollBarViewStyle IValueListOwner.ScrollBarViewStyle
        {
            get { return ScrollBarViewStyle.Default; }
        }

        EmbeddableElementDisplayStyle IValueListOwner.DisplayStyle
        {
            get 
            {
                return this.ElementBeingEdited != null
                    ? this.ElementBeingEdited.Owner.GetDisplayStyle(this.ElementBeingEdited.OwnerContext)
                    : EmbeddableElementDisplayStyle.Default;
            }
        }

        #endregion //Infragistics.Win.IValueListOwner

        #endregion
		
		#region Base Class Overrides

		#region CreateUIAutomationProvider

        /// <summary>
        /// Creates the UI automation provider stub.
        /// </summary>
        /// <param name="parent">The parent UI automation provider stub.</param>
        /// <param name="fragmentRoot">The fragment root.</param>
        /// <param name="owner">The owner of the editor.</param>
        /// <param name="ownerContext">The UI context of the editor within its owner.</param>
        /// <returns></returns>
        public override EmbeddableEditorUIAProviderStub CreateUIAutomationProvider(FragmentUIAProviderStub parent,
            FragmentRootUIAProviderStub fragmentRoot,
            EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return new OptionSetEditorUIAutomationProviderStub(parent, fragmentRoot,
                this, owner, ownerContext);
        }

		#endregion //CreateUIAutomationProvider
		
		#region CanEditType

        /// <summary>
        /// This method returns true if this editor can edit the specified type.
        /// </summary>
        public override bool CanEditType( Type type )
        {
            // Any data type is accepted; values are matched to value list items, not parsed.
            return true;
        }

		#endregion //CanEditType

        #region CanFocus

        /// <summary>
        /// Returns false because the editor cannot receive focus.
        /// </summary>
        public override bool CanFocus
        {
            get { return false; }
        }

		#endregion //CanFocus
		
		#region CanRenderType

        /// <summary>
        /// Returns true. This editor wants to be notified of any type
        /// as it is a special editor in that it doesn't display its own text portion.
        /// </summary>
        public override bool CanRenderType( Type type )
        {
            return true;
        }

        #endregion // CanRenderType

		#region Focus
		/// <summary>
		/// This method tries to give focus to this editor.
		/// </summary>
		/// <returns>Returns true if the editor was successfully given the focus.</returns>
		public override bool Focus( )
		{		
			// The editor never takes focus itself; keys reach it through OnOwnerKeyDown.
			return false;
		}
		#endregion // Focus

        #region Focused

        /// <summary>
		/// Returns false because the editor cannot receive focus.
		/// </summary>
		public override bool Focused
		{
			get { return false; }
		}

		#endregion //Focused

        #region GetEmbeddableElement

        /// <summary>
        /// Gets an element to render the contents of this editor
        /// </summary>
        public override System.Type GetEmbeddableElementType()
        {
            return typeof( OptionSetEmbeddableUIElement );
        }

        /// <summary>
        /// Retrieves an embeddable element to render this editor
        /// </summary>
        /// <param name="parentElement">The parent element.</param>
        /// <param name="owner">The instance of EmbeddableEditorOwnerBase </param>
        /// <param name="ownerContext">The context within the owner for this value</param>
        /// <param name="includeEditElements">Include elements for drop down buttons, spin buttons etc.</param>
        /// <param name="reserveSpaceForEditElements">If true, space will be reserved for the edit elements even if they are not visible.</param>
        /// <param name="drawOuterBorders">If true, borders will be drawn on all four sides for this embeddable element</param>
        /// <param name="isToolTip">If true, this is the element used to display the tooltip</param>
        /// <param name="previousElement">An existing element that can be used for this element</param>
        /// <returns>The new element to display this editor.</returns>
        public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement,
            EmbeddableEditorOwnerBase owner, object ownerContext,
            bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip,
            EmbeddableUIElementBase previousElement )
        {
            OptionSetEmbeddableUIElement reusedUIElement = null;

            // reusedUIElement is set only when the previous element is exactly this element type,
            // not a subclass.
            if ( previousElement != null &&
                previousElement.GetType() == typeof( OptionSetEmbeddableUIElement ) )
                reusedUIElement = previousElement as OptionSetEmbeddableUIElement;

            // The element currently in edit is always reinitialized in place, so the editor keeps
            // the same element instance during the edit.
            if ( previousElement != null &&
                this.ElementBeingEdited == previousElement )
            {
                previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
                return previousElement as OptionSetEmbeddableUIElement;
            }
            else if ( reusedUIElement != null &&
                reusedUIElement.Parent == parentElement &&
                previousElement is OptionSetEmbeddableUIElement )
            {
                previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
                return previousElement as OptionSetEmbeddableUIElement;
            }
            else
            {
                // A new element is made when there is no previous element to reuse under the same
                // parent.
                return new OptionSetEmbeddableUIElement( parentElement, owner, this, ownerContext,
                    includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
            }
        }
		#endregion //GetEmbeddableElement

		#region GetSize

        /// <summary>
		/// Returns a proposed size for the control given the specified maximum size constraint.
		/// </summary>
		/// <param name="sizeInfo">Contains information on the maximum space for the control
		/// as well as information on the owner of the control.</param>
		/// <returns>A proposed size for the control.</returns>
		/// <remarks>
		/// <para class="body">
		/// This method computes the space required to display the control content (which can include label, 
		/// image and glyphs, like checkbox in the case of <see cref="TextEditorWithCheckBox"/> and <see cref="CheckEditor"/>) - if 
		/// proposed size has non-zero height, the text will be wrapped to that size and the returned rect 
		/// will indicate the required width and height.
		/// </para>
		/// </remarks>
		protected override Size GetSize( ref EditorSizeInfo sizeInfo )
			{
            EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
            object ownerContext = sizeInfo.OwnerContext;
            int maxHeight = sizeInfo.MaxHeight;

            // Without an owner nothing can be measured, so no space is requested.
            if ( owner == null )
                return Size.Empty;

            Size retSize = new Size( 0, 0 );

            // We need to first determine size of the glyph.
            //
            Control ownerControl = owner.GetControl(ownerContext);
            IUltraControlElement ultraControl = ownerControl as IUltraControlElement;
            ControlUIElementBase mainUIElement = null != ultraControl ? ultraControl.MainUIElement : null;
            Size glyphSize = UIElementDrawParams.GetGlyphSize(GlyphType.RadioButton, owner, ownerContext, mainUIElement);

            IValueList valueList = owner.GetValueList(ownerContext);
            // Without a value list the editor still asks for room for one bare radio glyph.
            if ( null == valueList )
                return new Size( glyphSize.Width, glyphSize.Height );


            Control ctrl = owner.GetControl( ownerContext );

            if ( ctrl == null )
                return Size.Empty;

            Graphics graphics = owner.GetCachedGraphics(ownerContext);

            int maxWidth = 0;
            int combinedHeight = 0;

            int textIndentation = this.TextIndentation;
            int verticalItemSpacing = this.VerticalItemSpacing;

            // initial capacity for the column widths
            int totalItemLimit = maxHeight == 0 ? 1 : Math.Min( 10, valueList.ItemCount );

            // for multi-column display, we need to track each column width
            List<int> columns = new List<int>( totalItemLimit );

            // go through each item, getting its preferred size
            for ( int i = 0; i < valueList.ItemCount; i++ )
            {
                AppearanceData appData = new AppearanceData();

                // we don't worry about other display flags - we just want the text appearance
                AppearancePropFlags opts = (AppearancePropFlags.FontName | AppearancePropFlags.Image |
                    AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline |
                    AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize);

                // opts is passed by ref; the value list clears the flags it resolved, so the owner
                // only fills in what the item left unset.
                valueList.ResolveItemAppearance( i, ref appData, ref opts, StyleUtilities.GetComponentRole( owner, ownerContext ) );

                // Don't include image since we are going to call ResolveAppearance
                // on the owner and that takes care of the image as well.
                //
                opts &= ~AppearancePropFlags.Image;

                owner.ResolveAppearance( ownerContext, ref appData, ref opts );				

                // don't forget to resolve the numerous shared control appearances to the final
                // font to give us a proper size base
                Font font = ctrl.Font;
                Font dispFont = null;
                if ( appData.HasFontData )
                {
                    // CreateFont builds a new font from the control font. It is disposed once the
                    // item has been measured, while the control's own font is never disposed here.
                    dispFont = appData.CreateFont( font );
                    if ( null != dispFont )
                        font = dispFont;
                }

                Image image = appData.GetImage(owner.GetImageList(ownerContext));

                Size size = OptionButtonWithImageUIElement.GetPreferredSize(
                    valueList.GetText(i),
                    font, graphics,
                    image,
                    true,
					glyphSize,
                    textIndentation,
                    owner, ownerContext, null);

                if ( null != dispFont )
                    dispFont.Dispose( );

                // if a proposed height exists, add to the item sizes until we're at (or over) the
                // maximum height
                if ( maxHeight > 0 )
                {
                    // if a single element is larger than the proposed height, we 
                    // can't do anything about it, so we bail (maxWidth will have been 0
                    // to start with if we haven't done anything yet
                    if ( size.Height > maxHeight )
                        break;

                    // evaluate if we are going to exceed the height - if so, cause us to increment
                    // the colCount
                    if ( ( combinedHeight + size.Height ) > maxHeight )
                    {
                        // log what we have so far - at least one column is being counted up to
                        // this point
                        columns.Add(maxWidth);
                        maxWidth = 0;

                        // zero out the combined height for a new column
                        combinedHeight = 0;

                        // decrement the index i so we don't skip a size calculation when we
                        // increment i at the end of the loop
                        i--;
                    }
                    else
                    {
                        maxWidth = Math.Max( maxWidth, size.Width );
                        combinedHeight += size.Height + verticalItemSpacing;
                    }
                }
                else
                {
                    // standard handling allows variable-sized rows - same functionality that
                    // exist in an auto height combo - it is not constrained
                    maxWidth = Math.Max( maxWidth, size.Width );
                    combinedHeight += size.Height + verticalItemSpacing;
                }
            }

            // add any trailing information that remains from the last column
            if ( maxHeight > 0 )
            {
                // maxWidth is 0 only when nothing was measured since the last column was logged,
                // so a column with no items is never added.
                if ( maxWidth > 0 )
                    columns.Add( maxWidth );

                int totalWidth = 0;
                int horizontalItemSpacing = this.HorizontalItemSpacing;

                for ( int i = 0; i < columns.Count; ++i )
                {
                    totalWidth += columns[i];

                    // Spacing is added only between interior columns: for 1 or 2 columns nothing
                    // is added, and for 4 columns of width 50 with spacing 10 the total is 50*4 +
                    // 10*2 = 220.
                    if ( i > 0 && i < columns.Count - 1 )
                        totalWidth += horizontalItemSpacing;
                }

                // In the column layout the height is always the proposed maxHeight, not the
                // measured height of the tallest column.
                retSize = new Size( totalWidth, maxHeight );
            }
            else
                retSize = new Size( maxWidth, combinedHeight );

            // The graphics object came from the owner's cache and is handed back only on this
            // path. The early returns above leave before it is taken.
            owner.ReleaseCachedGraphics( graphics );

			return retSize;
		}

		#endregion // GetSize

        #region IsInputKey

        /// <summary>
        /// Returns true if the key should be handled by the editor.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method is exposed from the UltraWinGrid along with other EditorWithText methods so that the applications 
        /// can use these methods in their own key handling logic. To get this editor return special key codes, set 
        /// the <see cref="Infragistics.Win.EmbeddableEditorBase.WantsOwnerKeyEvents"/> property of this editor to true.
        /// </para>
        /// </remarks>
        /// <param name="keyData">Value that indicates the key that was pressed.</param>
        /// <returns>True if this editor wants to handle the key that was pressed.</returns>
        public override bool IsInputKey( Keys keyData )
        {
            // Arrow keys and space are claimed so the owner forwards them instead of using them to
            // navigate.
            if (keyData == Keys.Up ||
                keyData == Keys.Right ||
                keyData == Keys.Down ||
                keyData == Keys.Left ||
                keyData == Keys.Space )
                return true;

            return false;
        }
		#endregion // IsInputKey		
		#endregion //Base Class Overrides

        #region IsValid

        /// <summary>
        /// Indicates whether the value of the editor is valid or invalid.
        /// </summary>
        /// <remarks>
        /// <p class="body">If the <see cref="Infragistics.Win.EmbeddableEditorBase.Value"/> is invalid, the <see cref="Infragistics.Win.UltraGridCell.Value"/> of the <see cref="Infragistics.Win.UltraWinGrid.UltraGridCell"/> will not be updated.</p>
        /// </remarks>
        public override bool IsValid
        {
            get { return true; }
        }

		#endregion //IsValid
		
        #region CurrentValue

        // value of the editor, i.e. the selected value, when the editor is in the edit mode.
        // This value is modified by the user directly via the editor UI rather than by
        // overriding the data value. It is the new value that will be committed
        // to the cell if the user accepts the edit.
        //
        internal object CurrentValue
        {
            get { return this.currentValue; }
        }

        #endregion // CurrentValue

        #region Value
        /// <summary>
        /// Returns or sets the editor value
        /// </summary>
        /// <remarks>
        /// <p class="body">When assigning a value to this property, the value is converted according to the rules outlined in <b>Remarks</b> section of the <see cref="Infragistics.Win.EmbeddableEditorBase.DataFilter"/> property.</p>
        /// </remarks>
        public override object Value
        {
            get
            {
                // Reading Value uses ElementBeingEdited without a null check, so it needs an
                // element being edited.
                return this.GetDataFilteredDestinationValue(ConversionDirection.EditorToOwner,
                    this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);
            }
            set
            {
                // convert the value before we actually set it
                value = this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor,
                    this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );
                
                this.SetEditorValueInternal( value );
            }
        }

        /// <summary>
        /// Sets the specified value on the editor by selecting the matching item of the value list.
        /// </summary>
        /// <param name="newVal">New value that the editor should be set to.</param>
        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public override void SetEditorValueInternal( object newVal )
        {
            // Equal values return early, so setting the current value again does not touch the
            // list selection or start a selection change.
            if ( null != this.ElementBeingEdited &&
                false == AreValuesEqual( newVal, this.currentValue ) )
			{
				EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
                object ownerContext = this.ElementBeingEdited.OwnerContext;

                IValueList valueList = owner.GetValueList( ownerContext );

                if ( null == valueList )
                    return;

                // If the new val is null or DBNull.Value and the list has no null
                // data values then simply clear the selection.
                // 
                if ( null == newVal || DBNull.Value == newVal )
                {
                    ValueList list = valueList as ValueList;

                    if ( null != list )
                    {
                        if ( ! list.ValueListItems.HasNullDataValues )
                        {
                            valueList.SelectedItemIndex = -1;
                            return;
                        }
                    }
                }

                // GetText fills index with the matching item, and index stays -1 when nothing
                // matches. Assigning -1 then clears the selection.
                int index = -1;
                valueList.GetText( newVal, ref index );

                // Changing SelectedItemIndex calls back into OnSelectedItemChanged, and that is
                // where currentValue is updated and the value changed event is raised.
                valueList.SelectedItemIndex = index;
            }
        }
        #endregion //Value

        #region CurrentEditText
        /// <summary>
        /// Returns the text in the editor's edit mode
        /// </summary>
        /// <value>text in the edit mode.</value>
        /// <remarks>
        /// <p class="body">This property returns the <see cref="System.String"/> of the <see cref="Infragistics.Win.IValueList.SelectedItemIndex"/> of the value list if it is in edit mode.</p>
        /// </remarks>
        public override string CurrentEditText
        {
            get
            {
                // Only valid in edit mode; otherwise an exception is thrown.
                if ( !this.IsInEditMode )
                    throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_15" ) );

				EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
				object ownerContext = this.ElementBeingEdited.OwnerContext;

				// retrieve the current value list
                IValueList valueList = owner.GetValueList( ownerContext );

                // Without a value list or a selected item the edit text is empty.
                if ( valueList == null )
                    return string.Empty;

                // if there is a selected item...
                if ( valueList.SelectedItemIndex != -1 )
                {
                    // return its text
                    return valueList.GetText( valueList.SelectedItemIndex );
                }

                return string.Empty;
            }
        }
        #endregion //CurrentEditText

		#region OnBeforeEnterEditMode

		/// <summary>
		/// Called before the element enters the edit mode.
		/// </summary>
		/// <remarks>
		/// <para class="body">Called before the element that is being edited enters the edit mode.</para>
		/// </remarks>
		/// <param name="cancel">If set to true will cancel the event.</param>
        protected override void OnBeforeEnterEditMode( ref bool cancel )
        {
            base.OnBeforeEnterEditMode( ref cancel );

            if ( cancel )
                return;

            // The bound value is captured before edit mode starts, so CurrentValue holds the
            // owner's value from the first moment of editing.
            this.currentValue = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor,
                this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);
        }

		#endregion //OnBeforeEnterEditMode

        #region OnAfterEnterEditMode

        /// <summary>
        /// Called after the editor has been put into edit mode. 
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			EmbeddableEditorOwnerBase owner = element.Owner;
            object ownerContext = element.OwnerContext;

			IValueList valueList = owner.GetValueList( ownerContext );

            // Re-select the item matching the current value if nothing is selected.
            // 
            if ( null != valueList && -1 == valueList.SelectedItemIndex &&
				null != this.currentValue && DBNull.Value != this.currentValue )
            {
                // An int editor context is used as the starting index for GetText. Any other
                // context starts the search from -1.
                object editorContext = owner.GetEditorContext(ownerContext);
                int index = null != editorContext && editorContext is int ? (int)editorContext : -1;

                valueList.GetText( this.currentValue, ref index );

                if ( index > -1 )
                    valueList.SelectedItemIndex = index;
            }

			// Keyboard focus starts on the first option when edit mode begins with no option
			// focused. An empty list keeps FocusedIndex at -1.
			if ( valueList != null && valueList.ItemCount > 0 && this.FocusedIndex < 0 )
			{
				this.FocusedIndex = 0;
			}
	
			// The base runs last, after the selection and focus index are set up.
			base.OnAfterEnterEditMode();
        }

        #endregion // OnAfterEnterEditMode

        #region OnAfterExitEditMode

        /// <summary>
        /// Called after the editor has exited the edit mode. 
        /// </summary>
        protected override void OnAfterExitEditMode()
        {
            // currentValue is cleared only after the edit has ended. Any commit made during exit
            // still reads the value the user picked.
            this.currentValue = null;

            base.OnAfterExitEditMode();
        }

        #endregion // OnAfterExitEditMode

        #region OnBeforeExitEditMode

        /// <summary>
        /// Called when the control is about to exit edit mode.
        /// </summary>
        /// <param name="cancel">If set to true will cancel the event.</param>
        /// <param name="forceExit">If forceExit is true, the user is not allowed to cancel the exit of the editing.</param>
        /// <param name="applyChanges">If applyChanges is true then any changes made should be left at the time the edit exits.</param>
        protected override void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
        {
            base.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges );

            // The selection is cleared only when the exit is not cancelled; a cancelled exit keeps
            // the user's pick showing.
            if ( false == cancel && null != this.ElementBeingEdited )
            {
                IValueList valueList = this.ElementBeingEdited.Owner.GetValueList( this.ElementBeingEdited.OwnerContext );

                if ( null != valueList )
                {
                    // Clear the value list selection without raising events.
                    //
                    try 
                    {
                        this.suppressEventFiring = true;
                        valueList.SelectedItemIndex = -1;
                    }
                    finally
                    {
                        this.suppressEventFiring = false;
                    }
                }
            }
        }

        #endregion // OnBeforeExitEditMode

        #region OnOwnerKeyDown\WantsOwnerKeyEvents

        /// <summary>
        /// Called by the control when KeyDown happens on its parent. EditorWithText forwards 
        /// editing navigational keys to this method when editor is in edit mode. This virtual
        /// method can be overridden to provide an opportunity to perform custom processing
        /// of arrow keys and other keys that would otherwise be used for navigational purpose.
        /// </summary>
        /// <param name="e">KeyEventArgs that contains the key information.</param>
        /// <remarks>
        /// <para class="body">See the <see cref="WantsOwnerKeyEvents"/> for a sample.</para>
        /// </remarks>
        protected override void OnOwnerKeyDown( KeyEventArgs e )
        {
            OptionSetEmbeddableUIElement element = this.ElementBeingEdited as OptionSetEmbeddableUIElement;
            if (null != element)
            {
                // Down and Right both move focus forward, and Up and Left both move it back,
                // whatever the column layout.
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right)
                {
                    element.IncrementFocus();
                }
                else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left)
                {
                    element.DecrementFocus();
                }
                else if (e.KeyCode == Keys.Space)
                {
                    element.ToggleFocusedElement();
                }
            }

            // The base still sees every key after the option element has handled the arrows and
            // space.
            base.OnOwnerKeyDown( e );
        }

        /// <summary>
        /// Indicates whether the OnOwnerKeyDown method should be called on the editor to allow the 
        /// editor to perform some action on KeyDown event. 
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Overriding this property to return true results into the OnOwnerKeyDown method being called for key down events. You can override this 
        /// method to provide context sensitive actions for keyboard input. For example: the following code examples illustrates a CheckEditor 
        /// for a <see cref="UltraWinGrid"/> whose <see cref="WantsOwnerKeyEvents"/> property is overridden to return true. The <see cref="OnOwnerKeyDown"/> method 
        /// is overridden to toggle the associated field's check state to True when the up arrow key is pressed. 
        /// Likewise, the check state is set to False when the down arrow is pressed.
        /// 
        /// <code>
        /// Public Class MyCheckEditor
        ///   Inherits CheckEditor
        /// 
        ///   Protected Overrides ReadOnly Property WantsOwnerKeyEvents() As Boolean
        ///      Get
        ///         Return True
        ///      End Get
        ///   End Property
        /// 
        ///    Protected Overrides Sub OnOwnerKeyDown(ByVal e As System.Windows.Forms.KeyEventArgs)
        ///          If e.KeyData = System.Windows.Forms.Keys.Up Then
        ///               Me.CheckState = CheckState.Checked
        ///          ElseIf e.KeyData = System.Windows.Forms.Keys.Down Then
        ///               Me.CheckState = CheckState.Unchecked
        ///          End If
        ///    End Sub
        /// End Class
        /// </code>
        /// </p>
        /// </remarks>
        protected override bool WantsOwnerKeyEvents
        {
            get { return true; }
        }
		#endregion // OnOwnerKeyDown\WantsOwnerKeyEvents			

        #region SupportsValueList

        /// <summary>
        /// Indicates whether the editor supports display of value lists.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// If this property returns true, EmbeddableEditorOwnerBase.GetValueList will be called in order to determine whether ValueLists are allowed.</p>
        /// </remarks>
        public override bool SupportsValueList
        {
            get { return true; } 
        }

		#endregion //SupportsValueList

        #region FocusedIndex

        /// <summary>
        /// Specifies which index has the focus
        /// </summary>
        public int FocusedIndex
        {
            get { return this.focusedIndex; }
            set
            {
                // SetFocusIndexNoDirty does not range-check the index; callers pass -1 or a valid
                // item index.
                this.SetFocusIndexNoDirty(value);
                if (null != this.ElementBeingEdited)
                {
                    this.ElementBeingEdited.DirtyChildElements(true);
                }
            }
        }

        /// <summary>
        /// Stores the focus index without dirtying child elements. It repaints and notifies
        /// accessibility only in edit mode while the control has input focus.
        /// </summary>
        internal void SetFocusIndexNoDirty(int index)
        {
            this.focusedIndex = index;

            if (this.IsInEditMode)
            {
                Control ctrl = null == this.ElementBeingEdited ? null : this.ElementBeingEdited.Control;
                if (null != ctrl && ctrl.Focused)
                {
                    this.ElementBeingEdited.Invalidate();

                    this.ElementBeingEdited.Owner.AccessibilityNotifyClients(
                        this.ElementBeingEdited.OwnerContext, AccessibleEvents.Focus);
                }
            }
        }

        #endregion //FocusedIndex

        #region HorizontalItemSpacing

        /// <summary>
        /// Indicates what spacing, in pixels, should be used between 
        /// radio button items displayed by the editor when it displays
        /// multiple items horizontally. The spacing is applied on both
        /// left and right side of the element.
        /// </summary>
        /// <seealso cref="VerticalItemSpacing"/>
        public int HorizontalItemSpacing
        {
            get { return this.horizontalItemSpacing; }
            set { this.horizontalItemSpacing = value; }
        }
        #endregion //HorizontalItemSpacing

        #region VerticalItemSpacing

        /// <summary>
        /// Indicates what spacing, in pixels, should be used between 
        /// radio button items displayed by the editor when it displays
        /// multiple items vertically. The spacing is applied on both
        /// top and bottom of the element.
        /// </summary>
        /// <seealso cref="HorizontalItemSpacing"/>
        public int VerticalItemSpacing
        {
            get	{ return this.verticalItemSpacing; }
            set { this.verticalItemSpacing = value; }
        }
		#endregion //VerticalItemSpacing			

        #region TextIndentation

        /// <summary>
        /// Indicates what spacing, in pixels, should be used between 
        /// the glyph and the text. 
        /// </summary>
        /// <seealso cref="Infragistics.Win.EmbeddableEditorBase.ImageTextSpacing"/>
        public int TextIndentation
        {
            get { return this.textIndentation; }
            set { this.textIndentation = value; }
        }

		#endregion //TextIndentation			

        #region ItemOrigin

        /// <summary>
        /// Indicates the point at which the first item in the set
        /// of values is to occur when rendered by the editor.
        /// </summary>
        public Point ItemOrigin
        {
            get { return this.itemOrigin; }
            set { this.itemOrigin = value; }
        }
        #endregion //ItemOrigin

        #region MaxColumnWidth

        /// <summary>
        /// Specifies the maximum width allowed for each option displayed by the editor when there are multiple columns of options. Set this property to zero to indicate that there should be no restriction on column width.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property, when set to a non-zero, positive value, indicates the maximum column width that an option will have when the editor displays more than one column of options. Note that this limit also applies to the width of the glyph and any space between the glyph and the text of the option.</p>
        /// <seealso cref="Infragistics.Win.OptionSetEditor.MinColumnWidth"/>
        /// </remarks>
        /// <exception cref="System.ArgumentOutOfRangeException">Thrown if the value is negative.</exception>
        public int MaxColumnWidth
        {
            get { return this.maxColumnWidth; }
            set
            {
                // Zero means no limit, so only negative widths are rejected.
                if ( value < 0 )
                    throw new ArgumentOutOfRangeException( Shared.SR.GetString( "LE_ArgumentOutOfRangeException_111" ) );

                this.maxColumnWidth = value;
            }
        }

        #endregion //MaxColumnWidth

        #region MinColumnWidth

        /// <summary>
        /// Specifies the minimum column width. Set this property to zero to indicate that there should be no restriction on column width.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property, when set to a non-zero, positive value, indicates the minimum column width that an option will have when the editor displays more than one column of options. Note that this limit also applies to the width of the glyph and any space between the glyph and the text of the option.</p>
        /// <seealso cref="Infragistics.Win.OptionSetEditor.MaxColumnWidth"/>
        /// </remarks>
        /// <exception cref="System.ArgumentOutOfRangeException">Thrown if the value is negative.</exception>
        public int MinColumnWidth
        {
            get { return this.minColumnWidth; }
            set
            {
                // Zero means no limit, so only negative widths are rejected.
                if ( value < 0 )
                    throw new ArgumentOutOfRangeException( Shared.SR.GetString( "LE_ArgumentOutOfRangeException_111" ) );

                this.minColumnWidth = value;
            }
        }

        #endregion //MinColumnWidth

        #region ShouldSerialize... Methods

		#region ShouldSerializeHorizontalItemSpacing

		/// <summary>
		/// Indicates if the HorizontalItemSpacing property is persisted at design time
		/// </summary>
		/// <returns>
		/// <b>True</b> if the HorizontalItemSpacing property value is not the default;<br /> <b>False</b> otherwise
		/// </returns>
		/// <remarks>
		/// <p class="body">
		/// Typically used by a parent control at design time when persisting property values.
		/// </p>
		/// <p class="body">
		/// HorizontalItemSpacing property is of type <b>int</b> and default value is <b>0</b>.
		/// </p>
		/// </remarks>
		/// <seealso cref="HorizontalItemSpacing"/>
		/// <seealso cref="ResetHorizontalItemSpacing"/>
		public bool ShouldSerializeHorizontalItemSpacing() => this.horizontalItemSpacing != defaultHorizontalItemSpacing;
		#endregion //ShouldSerializeHorizontalItemSpacing

		#region ResetHorizontalItemSpacing

		/// <summary>
		/// Resets the HorizontalItemSpacing property to its default value
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Typically used by a parent control at design time when persisting property values.
		/// </p>
		/// <p class="body">
		/// HorizontalItemSpacing property is of type <b>int</b> and default value is <b>0</b>.
		/// </p>
		/// </remarks>
		/// <seealso cref="HorizontalItemSpacing"/>
		/// <seealso cref="ShouldSerializeHorizontalItemSpacing"/>
		public void ResetHorizontalItemSpacing() => this.horizontalItemSpacing = defaultHorizontalItemSpacing;
		#endregion //ResetHorizontalItemSpacing

		#region ShouldSerializeVerticalItemSpacing

		/// <summary>
		/// Indicates if the VerticalItemSpacing property is persisted at design time
		/// </summary>
		/// <returns>
		/// <b>True</b> if the VerticalItemSpacing property value is not the default;<br /> <b>False</b> otherwise
		/// </returns>
		/// <remarks>
		/// <p class="body">
		/// Typically used by a parent control at design time when persisting property values.
		/// </p>
		/// <p class="body">
		/// VerticalItemSpacing property is of type <b>int</b> and default value is <b>0</b>.
		/// </p>
		/// </remarks>
		/// <seealso cref="VerticalItemSpacing"/>
		/// <seealso cref="ResetVerticalItemSpacing"/>
		public bool ShouldSerializeVerticalItemSpacing() => this.verticalItemSpacing != defaultVerticalItemSpacing;
		#endregion //ShouldSerializeVerticalItemSpacing

		#region ResetVerticalItemSpacing

		/// <summary>
		/// Resets the VerticalItemSpacing property to its default value
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Typically used by a parent control at design time when persisting property values.
		/// </p>
		/// <p class="body">
		/// VerticalItemSpacing property is of type <b>int</b> and default value is <b>0</b>.
		/// </p>
		/// </remarks>
		/// <seealso cref="VerticalItemSpacing"/>
		/// <seealso cref="ShouldSerializeVerticalItemSpacing"/>
		public void ResetVerticalItemSpacing() => this.verticalItemSpacing = defaultVerticalItemSpacing;
		#endregion //ResetVerticalItemSpacing

		#region ShouldSerializeItemOrigin

		/// <summary>
		/// Indicates if the ItemOrigin property is persisted at design time.
		/// </summary>
		/// <returns>
		/// <b>True</b> if the ItemOrigin property value is not the default;<br /> <b>False</b> otherwise
		/// </returns>
		/// <remarks>
		/// <p class="body">
		/// Typically used by a parent control at design time when persisting property values.
		/// </p>
		/// <p class="body">
		/// ItemOrigin property is of type <see cref="Point"/>.
		/// </p>
		/// </remarks>
		/// <seealso cref="ItemOrigin"/>
		/// <seealso cref="ResetItemOrigin"/>
		public bool ShouldSerializeItemOrigin() => !this.itemOrigin.IsEmpty;
		#endregion //ShouldSerializeItemOrigin

		#region ResetItemOrigin

		/// <summary>
		/// Resets the ItemOrigin property to its default value
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Typically used by a parent control at design time when persisting property values.
		/// </p>
		/// </remarks>
		/// <seealso cref="ItemOrigin"/>
		/// <seealso cref="ShouldSerializeItemOrigin"/>
		public void ResetItemOrigin()
		{
			// Both coordinates are set on the field itself because Point is a struct; the result
			// equals Point.Empty, which is what ShouldSerializeItemOrigin tests.
			this.itemOrigin.X = Point.Empty.X;
            this.itemOrigin.Y = Point.Empty.Y;
		}
		#endregion //ResetItemOrigin

		#region ShouldSerializeTextIndentation

		/// <summary>
		/// Indicates if the TextIndentation property is persisted at design time
		/// </summary>
		/// <returns>
		/// <b>True</b> if the TextIndentation property value is not the default;<br /> <b>False</b> otherwise
		/// </returns>
		/// <remarks>
		/// <p class="body">
		/// Typically used by a parent control at design time when persisting property values.
		/// </p>
		/// <p class="body">
		/// TextIndentation property is of type <b>int</b> and default value is <b>0</b>.
		/// </p>
		/// </remarks>
		/// <seealso cref="TextIndentation"/>
		/// <seealso cref="ResetTextIndentation"/>
		public bool ShouldSerializeTextIndentation() => this.textIndentation != defaultTextIndentation;
		#endregion //ShouldSerializeTextIndentation

		#region ResetTextIndentation

		/// <summary>
		/// Resets the TextIndentation property to its default value
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Typically used by a parent control at design time when persisting property values.
		/// </p>
		/// <p class="body">
		/// TextIndentation property is of type <b>int</b> and default value is <b>0</b>.
		/// </p>
		/// </remarks>
		/// <seealso cref="TextIndentation"/>
		/// <seealso cref="ShouldSerializeTextIndentation"/>
		public void ResetTextIndentation() => this.TextIndentation = defaultTextIndentation;
		#endregion //ResetTextIndentation

        #endregion //ShouldSerialize... Methods

        #region Clone

        /// <summary>
        /// Clones the EmbeddableEditorBase instance.
        /// </summary>
        /// <param name="defaultOwner">Editor owner for the cloned editor</param>
        /// <returns>The cloned EmbeddableEditorBase.</returns>
        public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
        {
            // The clone gets its own default owner; settings are copied in InitializeFrom, and the
            // edit state (current value, focus index) is not copied.
            OptionSetEditor editor = new OptionSetEditor(defaultOwner);
            editor.InitializeFrom(this);
            return editor;
        }

        /// <summary>
        /// Initializes from.
        /// </summary>
        /// <param name="source">The source.</param>
        protected override void InitializeFrom( EmbeddableEditorBase source )
        {
            base.InitializeFrom( source );

            OptionSetEditor editor = source as OptionSetEditor;

            // A source of another editor type supplies only the base settings.
            if (null == editor) return;

            this.horizontalItemSpacing  = editor.horizontalItemSpacing;
            this.itemOrigin             = editor.itemOrigin;
            this.textIndentation        = editor.textIndentation;
            this.verticalItemSpacing 	= editor.verticalItemSpacing;
            this.minColumnWidth         = editor.minColumnWidth;
            this.maxColumnWidth         = editor.maxColumnWidth;
        }

        #endregion //Clone	

        #region CreateAccessibilityInstance

        /// <summary>
        /// Creates an instance of the AccessibleObject class for the specified editor.
        /// </summary>
        /// <param name="parent">The parent element to which the accessibility object belongs.</param>
        /// <param name="owner">The instance of EmbeddableEditorOwnerBase</param>
        /// <param name="ownerContext">The context within the owner for this value</param>
        /// <returns>
        /// An instance of <see cref="Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorAccessibleObject"/> or a derived class.
        /// </returns>
        public override AccessibleObject CreateAccessibilityInstance( AccessibleObject parent,
            EmbeddableEditorOwnerBase owner, object ownerContext )
        {
            return new OptionSetEditorAccessibleObject( parent, this, owner, ownerContext ).AccessibleObject;
        }

        #endregion CreateAccessibilityInstance

        #region GetEditorValue

        /// <summary>
        /// Returns the current value of the editor.
        /// </summary>
        protected override object GetEditorValue()
        {
            return CurrentValue;
        }

        #endregion // GetEditorValue

        #region GetAutoConvertedDestinationValue

        /// <summary>
        /// Gets the auto converted value.
        /// </summary>
        protected override object GetAutoConvertedDestinationValue( ConversionDirection direction,
            object sourceVal, Type destinationType, out bool isValidConversion,
            EmbeddableEditorOwnerBase owner, object ownerContext )
        {
            // When the value goes from the editor to the owner it is always reported as a valid
            // conversion, and the value list maps it to a data value.
            if ( direction == ConversionDirection.EditorToOwner )
            {
                isValidConversion = true;
                return this.ValueToDataValue( sourceVal, owner, ownerContext );
            }

            return base.GetAutoConvertedDestinationValue( direction, sourceVal,
                destinationType, out isValidConversion, owner, ownerContext );
        }

        #endregion // GetAutoConvertedDestinationValue

        #region OptionSetEditorUIAutomationProviderStub Class

        /// <summary>
        /// Represents a UI automation provider stub for the <see cref="OptionSetEditor"/>.
        /// </summary>
        protected class OptionSetEditorUIAutomationProviderStub : EmbeddableEditorBase.EmbeddableEditorUIAProviderStub,
            ISelectionProvider,
            IItemContainerProvider
        {
            #region Member Variables

            private OptionSetEditorUIAutomationProviderStub.RadioButtonListUIAutomationProviderStub radioButtonListUIAutomationProviderStub;

            #endregion // Member Variables

            #region Constructor

            internal OptionSetEditorUIAutomationProviderStub( FragmentUIAProviderStub parent, 
                FragmentRootUIAProviderStub fragmentRoot, OptionSetEditor optionSetEditor,
                EmbeddableEditorOwnerBase owner, object ownerContext)
                : base(parent, fragmentRoot, optionSetEditor, owner, ownerContext)
            { }

            #endregion //Constructor

            #region Base Class Overrides

            #region GetBoundingRectangle

            /// <summary>
            /// Retrieves the coordinates of the bounding rectangle of this UIA stub.
            /// </summary>
            /// <returns>The coordinates of the bounding rectangle of this UIA stub.</returns>
            public override Rectangle GetBoundingRectangle()
            {
                Control control = this.MarshallingControl;

                // Bounds are in parent coordinates, so RectangleToScreen on them is done only for
                // a control that is still alive.
                if (control != null && !control.Disposing && !control.IsDisposed)
                    return control.Parent != null ? control.Parent.RectangleToScreen(control.Bounds) : control.Bounds;

                return Rectangle.Empty;
            }

            #endregion //GetBoundingRectangle	
            
            #region GetControlType

            /// <summary>
            /// Gets the UIA control type of this UIA stub.
            /// </summary>
            /// <returns>A member of the <see cref="ControlType"/> class.</returns>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                // This editor is used with the key-values mode where we are making it 
                // appear like a dropdown with radio buttons. Otherwise we would use
                // the radio group control type.
                //
                return System.Windows.Automation.ControlType.ComboBox;
            }

            #endregion //GetControlType

            #region ElementProviderFromPoint

            /// <summary>
            /// For a specified point on the screen, returns the descendant UI Automation provider that is currently displaying at that location.
            /// </summary>
            /// <param name="clientPoint">A point in client coordinates.</param>
            /// <returns>An <see cref="IRawElementProviderFragment"/> within the element.</returns>
            public override IRawElementProviderFragment ElementProviderFromPoint(Point clientPoint)
            {
                UIElement uiElement = this.UIElement;

                if (uiElement != null)
                {
                    UIElement elementHit = uiElement.ElementFromPoint(clientPoint);

                    if (elementHit != null)
                    {
                        // A hit may land on the text or image inside an option button, so the
                        // search walks up to the enclosing button.
                        OptionButtonUIElement optionButtonUIElement = elementHit.GetAncestor(typeof(OptionButtonUIElement)) as OptionButtonUIElement;

                        if (optionButtonUIElement != null)
                        {
                            ValueListItem valueListItem = optionButtonUIElement.GetContext() as ValueListItem;

                            if (valueListItem != null)
                            {
                                int index = valueListItem.ValueList.ValueListItems.IndexOf(valueListItem);

                                // The range check guards against an item no longer present in its
                                // list, where IndexOf returns -1.
                                if (index >= 0 && index < valueListItem.ValueList.ValueListItems.Count)
                                    return this.RadioButtonListUIAutomationStub.GetItem(index);
                            }
                        }
                    }
                }

                // Points that are not on an option button fall back to the base lookup.
                return base.ElementProviderFromPoint(clientPoint);
            }

            #endregion //ElementProviderFromPoint	
    
            #region GetFirstChild

            /// <summary>
            /// Gets the first child of this UIA stub on the next level down.
            /// </summary>
            /// <returns>The first element in the next layer down.</returns>
            public override IRawElementProviderFragment GetFirstChild()
            {
                // The only child in the UIA tree is the radio button list, so the first and last
                // child are the same stub.
                return this.RadioButtonListUIAutomationStub.Provider;
            }

            #endregion //GetFirstChild	
            
            #region GetLastChild

            /// <summary>
            /// Gets the last child of this UIA stub on the next level down.
            /// </summary>
            /// <returns>The last element in the next layer down.</returns>
            public override IRawElementProviderFragment GetLastChild()
            {
                return this.RadioButtonListUIAutomationStub.Provider;
            }

            #endregion //GetLastChild	
            
            #region GetChildUIElement

            /// <summary>
            /// Gets the UI element for a child of this UIA stub.
            /// </summary>
            /// <param name="child">The child <see cref="FragmentUIAProviderStub">stub</see> whose UI element is being requested.</param>
            /// <returns>An <see cref="UIElement"/> or null if not found</returns>
            protected internal override UIElement GetChildUIElement(FragmentUIAProviderStub child)
            {
                RadioButtonUIAutomationListItem radioButtonUIAutomationListItem = child as RadioButtonUIAutomationListItem;

                if (radioButtonUIAutomationListItem != null)
                {
                    UIElement uiElement = this.UIElement;

                    if (uiElement != null)
                        return uiElement.GetDescendant(typeof(OptionButtonUIElement), radioButtonUIAutomationListItem.Index) as OptionButtonUIElement;
                }

                return base.GetChildUIElement(child);
            }

            #endregion //GetChildUIElement

            #endregion //Base Class Overrides

            #region Interface Implementations

            #region ISelectionProvider

            bool ISelectionProvider.CanSelectMultiple
            {
                get { return false; }
            }

            IRawElementProviderSimple[] ISelectionProvider.GetSelection()
            {
                int checkedItemIndex = this.CheckedItemIndex;

                // A value with no matching item gives no selection, and null is returned rather
                // than an empty array.
                if (checkedItemIndex == -1)
                    return null;

                if (checkedItemIndex >= 0)
                    return new IRawElementProviderSimple[]{this.RadioButtonListUIAutomationStub.GetItem(checkedItemIndex)};

                return null;
            }

            bool ISelectionProvider.IsSelectionRequired
            {
                get { return false; }
            }

            #endregion // ISelectionProvider

            #region IItemContainerProvider

            IRawElementProviderSimple IItemContainerProvider.FindItemByProperty(IRawElementProviderSimple startAfter, int propertyId, object value)
            {
                int startingItemIndex = -1;
                ValueList.ValueListBaseUIAProviderStub.ValueListItemUIAProviderStub startingChildStub = null;

                if (startAfter != null)
                {
                    startingChildStub = UIAutomation.Utilities.GetStub(startAfter as IRawElementProviderFragment) as ValueList.ValueListBaseUIAProviderStub.ValueListItemUIAProviderStub;

                    if (startingChildStub != null)
                        startingItemIndex = startingChildStub.Index;
                }
                
                // Property id 0 matches any item: it returns the first item or the one after
                // startAfter.
                if (propertyId == 0)
                {
                    if (startingChildStub == null)
                        return this.RadioButtonListUIAutomationStub.GetFirstChild();
                    else
                        return this.RadioButtonListUIAutomationStub.NavigateChildren(startingChildStub, true);
                }

                // Other property ids are not searched and give null.
                switch((AutomationPropertyIds)propertyId)
                {
                    case AutomationPropertyIds.NamePropertyId:
                    case AutomationPropertyIds.AutomationIdPropertyId:
                    case AutomationPropertyIds.SelectionItemPatternIsSelectedPropertyId:
                        IRawElementProviderFragment item;

                        if (startingChildStub == null)
                        {
                            item = this.RadioButtonListUIAutomationStub.GetFirstChild();
                        }
                        else
                        {
                            item = this.RadioButtonListUIAutomationStub.NavigateChildren(startingChildStub, true);
                        }

                        // The search walks forward from the start item one sibling at a time and
                        // returns the first item whose property equals the value. It returns null
                        // at the end of the list.
                        while (item != null)
                        {
                            if (object.Equals(item.GetPropertyValue(propertyId), value))
                                return item;

                            item = this.RadioButtonListUIAutomationStub.NavigateChildren(UIAutomation.Utilities.GetStub(item), true);
                        }
                        break;
                }

                return null;
            }

            #endregion // IItemContainerProvider

            #endregion //Interface Implementations	

            #region Properties

            private OptionSetEditor OptionSetEditor
            {
                get { return this.Context as OptionSetEditor; }
            }

            private ValueList ValueList
            {
                get { return this.EditorOwner.GetValueList(this.EditorOwnerContext) as ValueList; }
            }

            private OptionSetEditorUIAutomationProviderStub.RadioButtonListUIAutomationProviderStub RadioButtonListUIAutomationStub
            {
                get
                {
                    // The list stub is created lazily and kept, bound to the value list present at
                    // the time of first use.
                    if (this.radioButtonListUIAutomationProviderStub == null)
                        this.radioButtonListUIAutomationProviderStub = new RadioButtonListUIAutomationProviderStub(this.ValueList, this);

                    return this.radioButtonListUIAutomationProviderStub;
                }
            }

            #endregion //Properties

            #region Methods

            #region Internal Methods

            internal int CheckedItemIndex
            {
                get
                {
                    IValueList list = this.ValueList;

                    if ( null == list )
                        return -1;

                    object val = null;
                    OptionSetEditor optionSetEditor = this.Editor as OptionSetEditor;
                    // In edit mode the checked item follows the user's CurrentValue; outside edit
                    // mode it follows the owner's data value.
                    if (this.IsInEditMode)
                    {
                        if (optionSetEditor == null)
                            return -1;

                        val = optionSetEditor.CurrentValue;
                    }
                    else
                    {
                        // Use the data value from the data source.
                        val = optionSetEditor.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor,
                            this.EditorOwner, this.EditorOwnerContext);
                    }

                    // If the value is null or DBNull.
                    //
                    if ( null == val || val is DBNull )
                    {
                        ValueList valuelist = list as ValueList;
                        if ( null != valuelist )
                        {
                            if ( ! valuelist.ValueListItems.HasNullDataValues )
                                return -1;
                        }
                    }

                    int index = -1;
                    // GetText leaves index at -1 when the value matches no item.
                    list.GetText( val, ref index );

                    return index;
                }
            }

            #endregion //Internal Methods

            #endregion //Methods

            #region RadioButtonListUIAutomationProviderStub Class

            internal class RadioButtonListUIAutomationProviderStub : ValueList.ValueListBaseUIAProviderStub
            {
                #region Constructor

                public RadioButtonListUIAutomationProviderStub(ValueList valueList, OptionSetEditorUIAutomationProviderStub parent) : base(valueList, parent) { }

                #endregion //Constructor

                #region Methods

                #region Public Methods

                #region GetControlType

                /// <summary>
                /// Gets the UIA control type of this UIA stub.
                /// </summary>
                /// <returns>A member of the <see cref="ControlType"/> class.</returns>
                public override System.Windows.Automation.ControlType GetControlType()
                {
                    return System.Windows.Automation.ControlType.Group;
                }

                #endregion //GetControlType	

                #region GetFragmentRoot

                /// <summary>
                /// Gets the UI automation provider at the root of the UI automation tree.
                /// </summary>
                /// <returns>A stub implementing <see cref="IRawElementProviderFragmentRoot"/></returns>
                public override IRawElementProviderFragmentRoot GetFragmentRoot()
                {
                    // The list stub has no root of its own and uses its parent's root.
                    return this.GetParentStub().GetFragmentRoot();
                }

                #endregion //GetFragmentRoot	

                #endregion //Public Methods

                #region Protected Methods

                #region GetIsEnabled

                protected override bool GetIsEnabled()
                {
                    return true;
                }

                #endregion //GetIsEnabled

                #region CreateValueListItemStub

                protected override ValueListItemUIAProviderStub CreateValueListItemStub(int index)
                {
                    return new OptionSetEditorUIAutomationProviderStub.RadioButtonUIAutomationListItem(this, index);
                }

                #endregion //CreateValueListItemStub
                    
                #endregion //Protected Methods

                #region Internal Methods

                #region GetChildBounds

                /// <summary>
                /// Gets the bounding rect for a specific radio button.
                /// </summary>
                /// <param name="radioButtonUIAutomationListItem"></param>
                /// <returns></returns>
                internal Rectangle GetChildBounds(OptionSetEditorUIAutomationProviderStub.RadioButtonUIAutomationListItem radioButtonUIAutomationListItem)
                {
                    EmbeddableEditorUIAProviderStub parentStub = this.GetParentStub() as EmbeddableEditorUIAProviderStub;

                    if (parentStub != null)
                    {
                        UIElement uiElement = parentStub.GetChildUIElement(radioButtonUIAutomationListItem);

                        if (uiElement == null)
                            return Rectangle.Empty;

                        // Element rectangles are in control client coordinates, so they are turned
                        // into screen coordinates for UIA.
                        return this.MarshallingControl.RectangleToScreen(uiElement.Rect);
                    }

                    return Rectangle.Empty;
                }

                #endregion //GetChildBounds

                #endregion //Internal Methods

                #endregion //Methods
            }

            #endregion //RadioButtonListUIAutomationProviderStub Class

            #region RadioButtonUIAutomationListItem Class

            internal class RadioButtonUIAutomationListItem : ValueList.ValueListBaseUIAProviderStub.ValueListItemUIAProviderStub, ISelectionItemProvider
            {
                #region Private Members

                private OptionSetEditorUIAutomationProviderStub parentEditorStub;

                #endregion //Private Members

                #region Constructor

                public RadioButtonUIAutomationListItem(OptionSetEditorUIAutomationProviderStub.RadioButtonListUIAutomationProviderStub parent, int index) : base(parent,  index) { }

                #endregion //Constructor

                #region Methods

                #region Base Class Overrides

                #region GetBoundingRectangle

                /// <summary>
                /// Retrieves the coordinates of the bounding rectangle of this UIA stub.
                /// </summary>
                /// <returns>The coordinates of the bounding rectangle of this UIA stub.</returns>
                public override Rectangle GetBoundingRectangle()
                {
                    OptionSetEditorUIAutomationProviderStub.RadioButtonListUIAutomationProviderStub parentStub = this.GetParentStub() as OptionSetEditorUIAutomationProviderStub.RadioButtonListUIAutomationProviderStub;

                    if (parentStub != null)
                        return parentStub.GetChildBounds(this);

                    return base.GetBoundingRectangle();
                }
        
                #endregion //GetBoundingRectangle	
        
                #region GetControlType

                /// <summary>
                /// Gets the UIA control type of this UIA stub.
                /// </summary>
                /// <returns>A member of the <see cref="ControlType"/> class.</returns>
                public override System.Windows.Automation.ControlType GetControlType()
                {
                    return System.Windows.Automation.ControlType.RadioButton;
                }
        
                #endregion //GetControlType	
        
                #region GetIsKeyboardFocusable

                protected override bool GetIsKeyboardFocusable()
                {
                    return true;
                }
        
                #endregion //GetIsKeyboardFocusable	
        
                #endregion //Base Class Overrides

                #region Interface Implementations

                #region ISelectionItemProvider

                void ISelectionItemProvider.AddToSelection()
                {
                    // Selecting through UIA first enters edit mode, so the value goes through the
                    // normal edit path and is committed like a user pick.
                    this.ParentEditorStub.EnterEditMode();
                    this.ParentEditorStub.Value = this.ValueList.GetValue(this.Index);
                }

                bool ISelectionItemProvider.IsSelected
                {
                    // Selection state comes from the editor's value, not from the value list
                    // selection, so it is right outside edit mode as well.
                    get { return this.ParentEditorStub.CheckedItemIndex == this.Index; }
                }

                void ISelectionItemProvider.RemoveFromSelection()
                {
                    // RemoveFromSelection would only make sense if the item is currently selected.
                    // 
                    if (((ISelectionItemProvider)this).IsSelected)
                    {
                        this.ParentEditorStub.EnterEditMode();
                        this.ParentEditorStub.Value = null;
                    }
                }

                void ISelectionItemProvider.Select()
                {
                    this.ParentEditorStub.EnterEditMode();
                    this.ParentEditorStub.Value = this.ValueList.GetValue(this.Index);
                }

                IRawElementProviderSimple ISelectionItemProvider.SelectionContainer
                {
                    // The container reported is the parent stub, which is the radio button list.
                    get { return this.Navigate(NavigateDirection.Parent); }
                }

                #endregion //ISelectionItemProvider

                #endregion //Interface Implementations

                #region Properties

                #region Private Properties

                private OptionSetEditorUIAutomationProviderStub ParentEditorStub
                {
                    get
                    {
                        // The editor stub is found once, by walking up the parent stubs, and then
                        // cached.
                        if (this.parentEditorStub == null)
                        {
                            FragmentUIAProviderStub parentStub = this.GetParentStub();

                            if (parentStub is OptionSetEditorUIAutomationProviderStub)
                            {
                                this.parentEditorStub = (OptionSetEditorUIAutomationProviderStub)parentStub;
                            }
                            else
                            {
                                do
                                {
                                    parentStub = parentStub.GetParentStub();
                                }
                                while(!(parentStub is OptionSetEditorUIAutomationProviderStub));

                                this.parentEditorStub = (OptionSetEditorUIAutomationProviderStub)parentStub;
                            }
                        }

                        return this.parentEditorStub;
                    }
                }

                #endregion //Private Properties

                #endregion //Properties

                #endregion //Methods
            }

            #endregion //RadioButtonUIAutomationListItem Class
        }

        #endregion //OptionSetEditorUIAutomationProviderStub Class

        #region OptionSetEditorAccessibleObject Class
        /// <summary>
        /// This object allows accessibility tools to access the <see cref="OptionSetEditor"/> in addition to the UI elements that are being displayed.
        /// </summary>
        protected class OptionSetEditorAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject
        {
            /// <summary>
            /// Creates a new <see cref="OptionSetEditorAccessibleObject"/> instance
            /// </summary>
            /// <param name="parent">The parent element to which the accessibility object belongs.</param>
            /// <param name="editor">The editor the accessibility object is for.</param>
            /// <param name="owner">The instance of EmbeddableEditorOwnerBase</param>
            /// <param name="ownerContext">The context within the owner for this value</param>
            public OptionSetEditorAccessibleObject( AccessibleObject parent,
                OptionSetEditor editor, EmbeddableEditorOwnerBase owner,
                object ownerContext )
                : base( parent, editor, owner, ownerContext ) { }

            /// <summary>
            /// Retrieves the role of the object. 
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.Grouping;
                }
            }

            /// <summary>
            /// Retrieves a child object given a specific index.
            /// </summary>
            /// <param name="index">The object's zero-based child index.</param>
            /// <returns>The <see cref="AccessibleObject"/> representing the child at the specified index.</returns>
            public override AccessibleObject GetChild(int index)
            {
                // A new wrapper is made on each call; identity is carried by the index, not by the
                // instance.
                return new OptionSetItemAccessibleObject(index, this).AccessibleObject;
            }

            /// <summary>
            /// Returns the number of children for this parent.
            /// </summary>
            /// <returns>An integer specifying the number of children or -1 if unknown/unsupported</returns>
            public override int GetChildCount()
            {
                return this.GetValueListCount();
            }

            protected internal override UIElement GetChildUIElement(AccessibleObjectWrapper child)
            {
                OptionSetItemAccessibleObject optionSetItemAccessibleObject = child as OptionSetItemAccessibleObject;

                if (optionSetItemAccessibleObject != null)
                {
                    UIElement uiElement = this.UIElement;

                    if (uiElement != null)
                        return uiElement.GetDescendant(typeof(OptionSetOptionButtonUIElement), optionSetItemAccessibleObject.Index);
                }

                return base.GetChildUIElement(child);
            }

            /// <summary>
            /// Navigates between children.
            /// </summary>
            /// <param name="child"></param>
            /// <param name="direction"></param>
            /// <returns></returns>
            protected internal override AccessibleObject PerformChildNavigation(AccessibleObjectWrapper child, AccessibleNavigation direction)
            {
                // We need to implement the child navigation for the children.
                //
                switch (direction)
                {
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                        OptionSetItemAccessibleObject optionSetChild = child as OptionSetItemAccessibleObject;
                        if (null != optionSetChild)
                        {
                            IValueList valueList = this.ValueList;
                            if (valueList == null)
                                return null;
							try
							{
								// The UI element is cached for the whole search, because each
								// candidate's Bounds lookup would otherwise resolve it again. The
								// finally block always releases it.
								this.CacheUIElement();

                                int currentIndex = optionSetChild.Index;
                                Rectangle originalChildBounds = child.Bounds;
                                // isHorizontalNavigation is true only for Up; both Up and Down
                                // take the vertical branch. Up moves to the previous index and
                                // Down to the next.
                                bool isVertical = direction == AccessibleNavigation.Down;
                                bool isHorizontalNavigation = direction == AccessibleNavigation.Up;

                                isVertical |= isHorizontalNavigation;

                                // perform vertical navigation
                                if (isVertical)
                                {
                                    // make sure the current element isn't the boundary of the one
                                    // we are moving towards
                                    if (isHorizontalNavigation && currentIndex == 0)
                                        return null;
                                    else if (!isHorizontalNavigation && currentIndex == valueList.ItemCount - 1)
                                        return null;

                                    AccessibleObject candidateObject = isHorizontalNavigation
                                        ? this.GetChild(currentIndex - 1)
                                        : this.GetChild(currentIndex + 1);

                                    if (candidateObject == null)
                                        return null;

                                    // verify the candidate object is actually vertical to the current
                                    Rectangle candidateBounds = candidateObject.Bounds;

                                    // A neighbour counts as above or below only if it lies on the
                                    // expected side. Otherwise the neighbour index sits in the
                                    // next column, and null is returned.
                                    if (isHorizontalNavigation && candidateBounds.Bottom >= originalChildBounds.Top)
                                        return candidateObject;

                                    // if we are moving downwards...
                                    if (!isHorizontalNavigation && candidateBounds.Top >= originalChildBounds.Bottom)
                                        return candidateObject;

                                    // if the next sibling wasn't found in the expected location, then we know we
                                    // we have all the items in this column...
                                    return null;
                                }

                                // perform horizontal navigation
                                bool isLeftNavigation = direction == AccessibleNavigation.Left;
                                bool isRightNavigation = !isLeftNavigation;

                                // figure out the increment to use when we searching for candidate objects
                                int incrememnt = isLeftNavigation ? -1 : 1;
                                // Left walks back from the previous index and Right walks forward
                                // from the next one, stopping past either end of the list.
                                int startingIndex = currentIndex + incrememnt;

                                // figure out where the loop should conclude
                                int endIndex = isLeftNavigation ? -1 : valueList.ItemCount;

                                // loop through each individual child to attempt to find a child that is horizontally
                                // aligned
                                for (int index = startingIndex; index != endIndex; index = index + incrememnt)
                                {
                                    AccessibleObject childAccessibleObject = this.GetChild(index);

                                    if (childAccessibleObject == null)
                                        return null;

                                    Rectangle candidateBounds = childAccessibleObject.Bounds;

                                    // Candidates on the same side as the current child, or
                                    // overlapping it, are skipped; only items fully beyond it
                                    // count.
                                    if (isLeftNavigation && candidateBounds.Left >= originalChildBounds.Left)
                                        continue;

                                    if (isRightNavigation && candidateBounds.Left < originalChildBounds.Right)
                                        continue;

                                    // The candidate is moved onto the current child's column so
                                    // the intersection test checks only vertical overlap, which
                                    // means the same row.
                                    candidateBounds.X = originalChildBounds.X;
                                    candidateBounds.Width = originalChildBounds.Width;

                                    if (candidateBounds.IntersectsWith(originalChildBounds))
                                        return childAccessibleObject;
                                }

                                // if we didn't find it, there is nothing found in the specific direction...
                                return null;
							}
							finally
							{
								this.ReleaseCachedUIElement();
							}
                        }
                        break;
                }

                // pass all other navigation keys to the base implementation
                //
                return base.PerformChildNavigation(child, direction);
            }

            protected override int IndexOf(AccessibleObjectWrapper child)
            {
                // since only the intra-element navigation is to be supported, we
                // need the standard parent implementation when the child isn't
                // actually our OptionAccessibleObject
                //
                OptionSetItemAccessibleObject optionSetChild = child as OptionSetItemAccessibleObject;
                if (null != optionSetChild)
                {
                    // Derived editors may not be IValueList driven. Therefore we
                    // need to return the index.
                    // 
                    if (this.GetType() == typeof(OptionSetEditorAccessibleObject) ||
                        this.GetChildCount() == this.GetValueListCount())
                        return optionSetChild.Index;
                }

                return base.IndexOf (child);
            }

            /// <summary>
            /// Gets the currently focused child.
            /// </summary>
            /// <returns></returns>
            public override AccessibleObject GetFocused()
            {
                // No focused child is reported when the editor cannot hold a focused item or is
                // not in edit mode.
                if (!this.CanContainFocusedItem())
                    return null;				

                int focusedItemIndex = this.FocusedItemIndex;

                if (focusedItemIndex == -1)
                    return null;

                return this.GetChild(focusedItemIndex);
            }

            /// <summary>
            /// Gets the currently selected child.
            /// </summary>
            /// <returns></returns>
            public override AccessibleObject GetSelected()
            {
                int checkedItemIndex = this.CheckedItemIndex;

                if (checkedItemIndex == -1)
                    return null;

                return this.GetChild(checkedItemIndex);
            }

            #region Internal Properties
            
            internal int FocusedItemIndex
            {
                get
                {
                    if (!this.IsInEditMode)
                        return -1;

                    OptionSetEditor optionSetEditor = this.Editor as OptionSetEditor;

                    if (optionSetEditor == null)
                        return -1;

                    return optionSetEditor.FocusedIndex;
                }
            }

            #endregion //Internal Properties

            #region Private Properties

            private int GetValueListCount()
            {
                IValueList valueList = this.ValueList;

                if (valueList == null)
                    return 0;

                return valueList.ItemCount;
            }

            #endregion //GetValueListCount

            #region Internal Methods

            internal int CheckedItemIndex
            {
                get
                {
                    IValueList list = this.ValueList;

                    if ( null == list )
                        return -1;

                    object val = null;
                    OptionSetEditor optionSetEditor = this.Editor as OptionSetEditor;
                    if (this.IsInEditMode)
                    {
                        if (optionSetEditor == null)
                            return -1;

                        val = optionSetEditor.CurrentValue;
                    }
                    else
                    {
                        // Use the data value from the data source.
                        val = optionSetEditor.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor,
                            this.Owner, this.OwnerContext);
                  }

                    // If the value is null or DBNull.
                    //
                    if ( null == val || val is DBNull )
                    {
                        ValueList valuelist = list as ValueList;
                        if ( null != valuelist )
                        {
                            if ( ! valuelist.ValueListItems.HasNullDataValues )
                                return -1;
                        }
                    }

                    int index = -1;
                    list.GetText( val, ref index );

                    return index;
                }
            }

            internal string GetChildItemName(int index)
            {
                IValueList list = this.ValueList;

                if (list == null)
                    return null;

                // Only the upper bound is checked; callers pass non-negative indexes.
                if (index >= list.ItemCount)
                    return null;

                return list.GetText(index);
            }

            internal void SetSelectedIndex(int index)
            {
                IValueList list = this.ValueList;

                if (list == null)
                    return;

                if (index >= list.ItemCount)
                    return;

                // Setting a value needs edit mode, so edit mode is entered on the element first.
                // If that fails, or there is no element, nothing changes.
                if (!this.IsInEditMode)
                {
                    EmbeddableUIElementBase element = this.UIElement as EmbeddableUIElementBase;

                    if (element == null || !this.Editor.EnterEditMode(element))
                        return;
                }

                // The edit mode check is repeated because EnterEditMode can return without the
                // editor actually being in edit mode.
                if (this.IsInEditMode)
                    this.Editor.SetEditorValueInternal(list.GetValue(index));
            }

            #endregion //Internal Methods
        }
        #endregion //OptionSetEditorAccessibleObject Class

        #region OptionSetItemAccessibleObject Class

        /// <summary>
        /// This object allows accessibility tools to access the <see cref="OptionSetEditor"/>'s values in addition to the UI elements that are being displayed.
        /// </summary>
        protected class OptionSetItemAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject.EditorChildAccessibleObject
        {
            private int index;

            protected internal OptionSetItemAccessibleObject(int index, OptionSetEditorAccessibleObject parent)
                : base(parent)
            {
                this.index = index;
            }

            public int Index { get { return this.index; } }

            public override AccessibleRole Role
            {
                get { return AccessibleRole.RadioButton; }
            }

            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;

                    // A child can be focusable or focused only when the editor object itself is
                    // focusable.
                    bool isParentFocusable = (this.Parent.State & AccessibleStates.Focusable) == AccessibleStates.Focusable;

                    if (isParentFocusable)
                        state |= AccessibleStates.Focusable;

                    // An item with no bounds is not shown on screen and is reported as invisible.
                    if (this.Bounds.IsEmpty)
                        state |= AccessibleStates.Invisible;

                    OptionSetEditorAccessibleObject editorObject = this.InternalParent as OptionSetEditorAccessibleObject;

                    if (this.index == editorObject.CheckedItemIndex)
                        state |= AccessibleStates.Checked;

                    if (isParentFocusable && this.index == editorObject.FocusedItemIndex)
                        state |= AccessibleStates.Focused;

                    return state;
                }
            }

            public override string Name
            {
                get
                {
                    // An explicitly set name takes precedence over the item's text from the value
                    // list.
                    string name = base.Name;

                    if (name == null)
                    {
                        OptionSetEditorAccessibleObject editorObject = this.InternalParent as OptionSetEditorAccessibleObject;
                        name = editorObject.GetChildItemName(this.index);
                    }

                    return name;
                }
                set
                {
                    base.Name = value;
                }
            }


            public override string DefaultAction
            {
                get
                {
                    return Shared.SR.GetString("AccessibleActionCheck");
                }
            }

            public override void DoDefaultAction()
            {
                OptionSetEditorAccessibleObject editorObject = this.InternalParent as OptionSetEditorAccessibleObject;

                editorObject.SetSelectedIndex(this.index);
            }

            protected override bool CanPerformDefaultAction
            {
                get
                {
                    // A disabled owner blocks the default action before the base rules are
                    // checked.
                    if (!this.InternalParent.Owner.IsEnabled(this.InternalParent.OwnerContext))
                        return false;

                    return base.CanPerformDefaultAction;
                }
            }
        }

        #endregion //OptionSetItemAccessibleObject Class
    }
}
