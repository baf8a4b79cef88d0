using Rectangle = System.Drawing.Rectangle;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// UI element for the main item's text area.
    /// </summary>
	public class
        UltraListViewMainItemTextAreaUIElement
        :
        UltraListViewItemTextAreaUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Constructor for UltraListViewMainItemTextAreaUIElement.
        /// </summary>
        public UltraListViewMainItemTextAreaUIElement( UltraListViewItemEditorAreaUIElement parent ) : base( parent ) { }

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
                // A solid border marks the main text while it is being edited; otherwise no border
                // is drawn.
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
                    get
                    {
                        // Clicking the main text always selects the item, even when full row
                        // select is off.
                        return this.Item;
                    }
                }

            #endregion // ISelectableItem Overrides

            #region Protected Methods

            /// <summary>
            /// DrawsFocusRect property (in addition to base prop.)
            /// </summary>
            protected override bool DrawsFocusRect
            {
                get
                {
					UltraListView listView = this.ListView;
					UltraListViewItem item = this.Item;

                    // The reverse of the editor area's rule: without full row select the focus
                    // rect goes round the main text only.
                    return ( item.IsActive &&
                             !item.IsInEditMode &&
							 !listView.ItemSettingsResolved.FullRowSelect );
                }
            }

			#region DrawBackColor

			/// <summary>
			/// Draws an area filled with the given back color.
			/// </summary>
			/// <param name="drawParams">/// [in,out] UIElementDrawParams.AppearanceData.BackColor should be set prior to calling this function, and ImageBackground properties clipping regions can be set.</param>
			protected override void DrawBackColor( ref UIElementDrawParams drawParams )
			{
				UltraListViewItem item = this.Item;

				// In full row select the editor area behind already paints the row colour, so
				// painting here would cover it twice.
				if ( !this.ListView.ItemSettingsResolved.FullRowSelect )				
					base.DrawBackColor (ref drawParams);
			}

			#endregion DrawBackColor 

			#region InitAppearance

			/// <summary>
			/// Initializes the appearance for this element.
			/// </summary>
			/// <param name="appearance">Appearance structure to be populated.</param>
			/// <param name="requestedProps">Requested properties to be resolved.</param>
			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				// Adds nothing to the base appearance logic; the override only keeps the hook in
				// place.
				base.InitAppearance (ref appearance, ref requestedProps);
			}
			#endregion // InitAppearance

			#region PositionChildElements

			/// <summary>
			/// Positions the child elements of this element.
			/// </summary>
			protected override void PositionChildElements()
			{
				// The previous children are kept aside and the collection is cleared so the
				// existing editor element can be reused rather than rebuilt on every layout.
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
				// The editor always fills the area inside this element's borders.
				editorElement.Rect = rectInsideBorders;

				// add the uielement to this item's child elements collection
				this.ChildElements.Add( editorElement );
			}
			#endregion //PositionChildElements

			#endregion // Protected Methods
		#endregion // Base Class Overrides
	}
}
