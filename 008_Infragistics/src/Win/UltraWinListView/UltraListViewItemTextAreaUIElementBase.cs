using Rectangle = System.Drawing.Rectangle;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Base class for the element representing the main item's text area.
    /// </summary>
	public abstract class
        UltraListViewItemTextAreaUIElementBase
        :
        UltraListViewItemConstituentUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Constructor for UltraListViewItemTextAreaUIElementBase.
        /// </summary>
        public UltraListViewItemTextAreaUIElementBase( UIElement parent ) : base( parent ) { }

        #endregion Constructor

        #region Base Class Overrides

            #region BorderStyle

            /// <summary>
            /// The border style that should be used to stroke the border for this element.
            /// This property returns UIElementBorderStyle.None if border should not be drawn, 
            /// and UIElementBorderStyle.Solid if editing is active at runtime. 
            /// </summary>
            public override UIElementBorderStyle BorderStyle
            {
                // Editing is shown by a solid border round the text area; otherwise no border is
                // drawn.
                get
                {
                    // get the item
                    UltraListViewItem item = this.Item;

                    // determine if the item is in edit mode
                    if ( item.IsInEditMode == false )
                        return UIElementBorderStyle.None;
                    else
                        return UIElementBorderStyle.Solid;
                }
            }
            
            #endregion //BorderStyle

            #region ISelectableItem Overrides

            /// <summary>
            /// Returns the ISelectableItem that this Element represents.
            /// </summary>
            public override Infragistics.Shared.ISelectableItem SelectableItem
            {
                // The text area always selects its item, whatever the full row select setting.
                get
                {
                    return this.Item;
                }
            }
            #endregion // ISelectableItem Overrides

            #region Protected Methods

            #region ShouldDrawImageBackground

            /// <summary>
            /// Returns true if this element should draw its remaining background within its area. Used by drawitemelements when calling Draw on their children.
            /// If an item's entire background is drawn, subsequent calls to the other elements will not draw their background.
            /// </summary>
            protected internal override bool ShouldDrawImageBackground
            {
                get
                {
                    UltraListView listView = this.ListView;

                    // With full row select the image background belongs to the whole row, so the
                    // text area does not draw its own.
                    if ( null != listView && listView.ItemSettingsResolved.FullRowSelect )
						return false;

					return true;
                }
            }
            #endregion //ShouldDrawImageBackground

            #region InitAppearance

            /// <summary>
            /// Initializes the appearance for this element.
            /// </summary>
            /// <param name="appearance">Appearance structure to be populated.</param>
            /// <param name="requestedProps">Requested properties to be resolved.</param>
            protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
                UltraListViewItem item = this.Item;

                // get resolved states
                ItemStates resolvedState = item.GetItemState(true);

                // The edit mode test comes first because an edited item is also non-normal; in
                // edit mode only border properties are resolved over a transparent back color.
                if ( ( resolvedState & ItemStates.InEditMode ) == ItemStates.InEditMode )
				{                    
                    // make the back color transparent so we can see the nav border behind this area
                    UltraListViewItemAppearanceManager.MakeBackColorTransparent( ref appearance, ref requestedProps );

                    // only resolve border presentation properties when in edit mode so we can see the nav border behind this area
                    requestedProps &= UltraListViewItemAppearanceManager.BorderProperties;

                    // resolve only border properties
                    this.ListView.ItemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper( item, ref appearance, ref requestedProps, resolvedState, ItemAppearanceResolutionContext.TextArea );
                }
                else if ( resolvedState != ItemStates.Normal )
	            {
                    // only request back color properties
                    AppearancePropFlags apiFlags = UltraListViewItemAppearanceManager.BackgroundProperties | UltraListViewItemAppearanceManager.ImageBackgroundProperties;
                    // Other non-normal states keep only background and image background
                    // properties.
                    requestedProps &= apiFlags;

                    this.ListView.ItemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper( item, ref appearance, ref requestedProps, resolvedState, ItemAppearanceResolutionContext.TextArea );
	            }
                else // make the back color transparent so we can see the nav border behind this area
	            {
                    // Normal items stay transparent so the nav border behind can be seen.
                    UltraListViewItemAppearanceManager.MakeBackColorTransparent( ref appearance, ref requestedProps );
	            }
			}
            #endregion // InitAppearance

            #region PositionChildElements

			/// <summary>
			/// Positions the child elements of this element.
			/// </summary>
			protected override void PositionChildElements()
			{
				// The old children are kept aside and the collection cleared; the editor element
				// is pulled out for reuse when its type matches.
				UIElementsCollection childElements = this.ChildElements;
				this.childElementsCollection = null;

				// get the listview
				UltraListView listView = this.ListView;

				// get the item
				UltraListViewItem item = this.Item;

				// get the rect inside our borders from which to derive child element rects
				Rectangle rectInsideBorders = this.RectInsideBorders;

				// determine whether editing is active on the item
				bool isInEditMode = item.IsInEditMode;

				// get the resolved properties
				ItemSettingsResolved itemSettingsResolved = listView.ItemSettingsResolved;

				// get the item's editor
				EmbeddableEditorBase editor = itemSettingsResolved.Editor;

				// get the item/subitem editor owner
				EmbeddableEditorOwnerBase editorOwner = listView.ItemSettings.EditorOwner;

				// determine whether the editor is editable
				bool canEditItem = itemSettingsResolved.CanEditItem(item, true);

				// create the editor UI element used when in edit mode, reusing an existing one if at all possible
				EmbeddableUIElementBase editorElement = (EmbeddableUIElementBase)UltraListViewItemUIElement.ExtractExistingElement(childElements, editor.GetEmbeddableElementType(), true);

				// get the actual element, using the exiting element if one was found
				editorElement = editor.GetEmbeddableElement( this, editorOwner, item, canEditItem, canEditItem, false, editorElement );
				// The editor fills the area inside the borders; it can be edited only when
				// CanEditItem allows it.
				editorElement.Rect = rectInsideBorders;

				// add the uielement to this item's child elements collection
				this.ChildElements.Add( editorElement );
			}
			#endregion //PositionChildElements

			#endregion // Protected Methods
		#endregion // Base Class Overrides
	}
}
