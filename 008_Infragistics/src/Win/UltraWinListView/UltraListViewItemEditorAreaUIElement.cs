using System;
using System.Collections.Generic;

using Infragistics.Shared;

using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// UI element for the editor area element of an item (other then the main item text
	/// area element).
	/// </summary>
	public class
	UltraListViewItemEditorAreaUIElement 
	:
	UltraListViewItemConstituentUIElementBase
	{
		#region Constructor

			/// <summary>
			/// Constructor for UltraListViewItemEditorAreaUIElement.
			/// </summary>
			public UltraListViewItemEditorAreaUIElement( UltraListViewItemUIElement parent ) : base( parent ) { }

		#endregion Constructor

		#region Base Class Overrides

			#region ISelectableItem Overrides

				/// <summary>
				/// Returns the ISelectableItem that this Element represents.
				/// </summary>
				public override Infragistics.Shared.ISelectableItem SelectableItem
				{
					// With full row select the whole row acts as the item for selection; otherwise
					// clicks here feed lasso selection when it is enabled, and null means this
					// area selects nothing.
					get
					{
						UltraListView control = this.ListView;

						// The control is dereferenced here before the null test on the next check,
						// so that test never guards this read.
						if ( control.ItemSettingsResolved.FullRowSelect )
							return this.Item;

						if ( null != control &&	control.LassoSelectEnabled )
							return control.LassoSelectionManager;

						return null;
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
						return false;
					}
				}
				#endregion //ShouldDrawImageBackground

				#region DrawBackColor
				/// <summary>
				/// Draws an area filled with the given back color.
				/// </summary>
				/// <param name="drawParams">/// [in,out] UIElementDrawParams.AppearanceData.BackColor should be set prior to calling this function, and ImageBackground properties clipping regions can be set.</param>
				protected override void DrawBackColor( ref UIElementDrawParams drawParams )
				{
					// Only non-normal states with full row select paint a back color; normal items
					// leave the area unpainted so the elements behind show through.
					UltraListViewItem item = this.Item;

					// get resolved states
					ItemStates resolvedState = item.GetItemState(true);

					if ( resolvedState != ItemStates.Normal && 
						 this.ListView.ItemSettingsResolved.FullRowSelect )
					{
						base.DrawBackColor (ref drawParams);
					}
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
					// clear the img bg and border properties - since this element is behind them
					requestedProps &= ~(AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor3DBase | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundStyle | AppearancePropFlags.ImageBackgroundOrigin | AppearancePropFlags.ImageBackgroundStretchMargins);

					UltraListViewItem item = this.Item;

					// get resolved states
					ItemStates resolvedState = item.GetItemState(true);

					// Non-normal states resolve only background and image background properties in
					// the text area context, so this area carries selection or hot-tracking colour
					// without borders or images of its own.
					if ( resolvedState != ItemStates.Normal )
					{
						// only request back color and image back properties
						AppearancePropFlags apiFlags = UltraListViewItemAppearanceManager.BackgroundProperties | UltraListViewItemAppearanceManager.ImageBackgroundProperties;
						requestedProps &= apiFlags;

						this.ListView.ItemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper( item, ref appearance, ref requestedProps, resolvedState, ItemAppearanceResolutionContext.TextArea );
					}
					else // make the back color transparent so we can see the nav border behind this area
					{
						// Normal items get a transparent back color so the nav border drawn behind
						// this area stays visible.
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
					// The current children are kept aside and the collection is cleared so
					// existing image, text and editor elements can be pulled out for reuse as each
					// column is laid out; anything not reused is dropped.
					UIElementsCollection childElements = this.ChildElements;
					this.childElementsCollection = null;

					// get the listview
					UltraListView listView = this.ListView;
					// List view lays out only one column; other views lay out every visible
					// column.
					UltraListViewStyle activeViewStyle = listView.View;

					// get the item
					UltraListViewItem item = this.Item;

					// get the item settings
					UltraListViewItemSettings itemSettings = listView.ItemSettings;

					// get the resolved item settings
					ItemSettingsResolved itemSettingsResolved = itemSettings.SettingsResolved;

					// get the columns
					VisibleColumnsCollection visibleColumns = listView.VisibleColumns;

					// determine how many columns to create elements for
					int colCount = activeViewStyle == UltraListViewStyle.List ? 1 : visibleColumns.Count;

					// get the rect inside our borders from which to derive child element rects
					Rectangle rectInsideBorders = this.RectInsideBorders;

					// this rect is two-fold. first, it represents the area from which we desire
					// to base child element rects. second, after calculating the rect for each
					// column's text area, we offset the x and y position by the column's width
					// to get the next child element area (or we fixup this rect's height as we
					// offset rows in list view). this is why the rect for the text element has
					// to be explicitly set in each case above
					Rectangle rectElement = rectInsideBorders;

					// get the scroll position
					Point scrollPos = listView.ScrollManager.ScrollPosition;

					// get the control element's rect inside its borders
					Rectangle rectElem = this.ControlElement.RectInsideBorders;

					// determine if we are in details view
					bool isDetails = activeViewStyle == UltraListViewStyle.Details;

					// determine if we have checkboxes
					bool hasCheckboxes = listView.HasCheckboxesVisibleResolved;

					// determine whether editing is active on the item
					bool isInEditMode = item.IsInEditMode;

					// determine if we are in list view and full row selection is active
					bool fullRowSelectActive = activeViewStyle == UltraListViewStyle.List &&
						itemSettingsResolved.FullRowSelect;

					// hold the total width used by the accumulated columns
					int totalWidth = 0;

					// hold column widths
					List<int> colWidths = visibleColumns.ColumnWidths;

					// iterate columns and create child elements for each 
					for ( int i = 0; i < colCount; i++ )
					{
						// rectElement carries the running x position, so every column, shown or
						// skipped, must add its width to rectElement.X.
						UltraListViewColumnBase currCol = visibleColumns[i];

						// get the col width, using the total area width if specified otherwise the resolved width for the column
						int colWidth =  fullRowSelectActive ? 
										rectInsideBorders.Width : 
										colWidths[i];

						// accumulate the widths. we need to do this to determine if a
						// column is within scroll range in details view. if all of its
						// pieces are before the scroll pos, then the column is outside
						// of view
						totalWidth += colWidth;
                        
						// The first column gives up the checkbox glyph width plus padding on both
						// sides; for example, a 13 pixel glyph with 3 pixel padding takes 13 + 3 *
						// 2 = 19 pixels off that column's width.
						if ( hasCheckboxes && i == 0 )
						{
							Size checkboxSize = UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, this );
							checkboxSize = listView.AdjustForTouchMode(checkboxSize);
							colWidth -= checkboxSize.Width + ItemMetrics.checkBoxPadding.Width * 2;
						}

						// if the view is detail view and the total we have calculated so far is less than the scroll pos, iterate to the next column (if any)
						if ( isDetails &&
							totalWidth < scrollPos.X )
						{
							// Columns that end left of the horizontal scroll position get no
							// elements, but their width still moves the x position so later
							// columns land in the right place.
							rectElement.X += colWidth;
							continue;
						}

						// determine if the column is the main column
						bool isMainSubItemColumn = currCol.SettingsResolved.IsMainColumn;

						// Stays null for the main column, which gets a text area element instead
						// of an editor element.
						EmbeddableUIElementBase editorElement = null;

						// create the sub item editor element if the column is not the main column
						if ( isMainSubItemColumn == false )
						{
							// A column that is not the main column is taken to be a sub item
							// column here; its editor owner is read without a null check.
							UltraListViewSubItemColumn subItemCol = currCol as UltraListViewSubItemColumn;

							// get the editor for the sub item
							EmbeddableEditorBase subItemEditor = currCol.SettingsResolved.Editor;

							// get the ultralistviewsubitem as an editor owner
							EmbeddableEditorOwnerBase subItemEditorOwner = subItemCol.EditorOwner;

							// get a subitem editor element - check first if there is one we can re-use
							editorElement = (EmbeddableUIElementBase)UltraListViewItemUIElement.ExtractExistingElement( childElements, subItemEditor.GetEmbeddableElementType(), true );

							// get the actual element, using the exiting element if one was found
							editorElement = subItemEditor.GetEmbeddableElement( this, subItemEditorOwner, item, false, false, false, editorElement );
						}

						// resolve the image size
						Size imageSize = itemSettingsResolved.ImageSize;

						// create image element if the specified image size is non-empty
						if ( imageSize.IsEmpty == false )
						{
							// Defaults used only when GetImageData fails; no image element is made
							// in that case.
							Image itemImage = null;
							HAlign imageHAlign = HAlign.Left;
							VAlign imageVAlign = VAlign.Middle;

							// get the item image data. this method also resolves the item appearance data.
							// the image image should be guaranteed to be non-null if this method
							// returns true
							if ( isMainSubItemColumn &&
								this.GetImageData( out itemImage, out imageHAlign, out imageVAlign ) )
							{
								// subtract image width when calculating editor width (since image element
								// will occupy 1 side of element area )
								if ( isDetails && 
									 itemSettingsResolved.FullRowSelect )
									colWidth -= ( imageHAlign == HAlign.Left ) ? imageSize.Width : 0;
								else 
									colWidth -= ( imageHAlign == HAlign.Center ) ? 0 : imageSize.Width;

								// create ultralistviewimageuielement
								UltraListViewImageUIElement imageElement = UltraListViewItemUIElement.ExtractExistingElement( childElements, typeof( UltraListViewImageUIElement ), true ) as UltraListViewImageUIElement;

								// reuse or create image element
								if ( imageElement == null )
									imageElement = new UltraListViewImageUIElement( this, itemImage, itemImage.Size != imageSize );
								else
									imageElement.Initialize( itemImage, itemImage.Size != imageSize );

								// make a rect based on image size for the image element
								Rectangle imageRect = rectElement;
								// The image rect starts at the column origin with the resolved
								// image size, then is aligned inside the column area.
								imageRect.Size = imageSize;

								// adjust the rect according to hAlign
								UltraListViewItemUIElement.AdjustRectHorizontal( rectElement, ref imageRect, imageHAlign );
								// adjust the rect according to vAlign
								UltraListViewItemUIElement.AdjustRectVertical( rectElement, ref imageRect, imageVAlign );

								// offset the editor for image if image hAlign is left
								if ( imageHAlign == HAlign.Left )
									rectElement.X += imageSize.Width;

								// if the image size and image are different, set image to scaled
								if ( itemImage.Size != imageSize )
									imageElement.Scaled = true;

								// set this rect as the new rect relative to parent rectangle
								imageElement.Rect = imageRect;

								// add the image element to this element's child elements collection
								this.ChildElements.Add( imageElement );
							}
						}

						// set the column width 
						rectElement.Width = colWidth;

						// calculate the desired text width
						int textWidth = ( isMainSubItemColumn && !isInEditMode ) ?
							item.TextSizeList.Width :
							colWidth;

						// the non-main column editor elements will be limited to the column width
						rectElement.Width = Math.Min( rectElement.Width, textWidth );

						// The main column shows its text through a text area element whose width
						// follows the measured text, unless the item is in edit mode, when it uses
						// the full column width.
						if ( isMainSubItemColumn )
						{
							// get the main item text area element, using existing
							// element where possible
							UltraListViewMainItemTextAreaUIElement mainItemTextAreaElement = UltraListViewItemUIElement.ExtractExistingElement( childElements, typeof( UltraListViewMainItemTextAreaUIElement ), true ) as UltraListViewMainItemTextAreaUIElement;

							// create or reuse element
							if ( mainItemTextAreaElement == null )
								mainItemTextAreaElement = new UltraListViewMainItemTextAreaUIElement( this );
							else
								mainItemTextAreaElement.Initialize( null );

							// use the area rect for all measurements here
							Rectangle nonHorizontallyAdjustedRect = rectElement;

							// adjust rectElement width param by col width
							nonHorizontallyAdjustedRect.Width = colWidth;

							// we need to know the horizontal text alignment of the col to adjust the
							// label rect correctly - so resolve the appearance here
							Rectangle labelRect = rectElement;

							// Only TextHAlign is resolved here, so the label can be placed inside
							// the full column width instead of the width already trimmed to the
							// text.
							AppearanceData tmpAppData = new AppearanceData();
							AppearancePropFlags apFlags = AppearancePropFlags.TextHAlign;

							itemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper( item, ref tmpAppData, ref apFlags, item.GetItemState(true), ItemAppearanceResolutionContext.TextArea );

							// call adjust rect horizontal
							UltraListViewItemUIElement.AdjustRectHorizontal( nonHorizontallyAdjustedRect, ref labelRect, tmpAppData.TextHAlign );

							// set rect for element
							mainItemTextAreaElement.Rect = labelRect;

                            // add the uielement to this item's child elements collection
							this.ChildElements.Add( mainItemTextAreaElement );
						}
						else // position the editor element for this cell of the list view item
						{
							// Editor elements for sub items take the rect clipped to the smaller
							// of column width and text width.
							editorElement.Rect = rectElement;

							// add the uielement to this item's child elements collection
							this.ChildElements.Add( editorElement );
						}
						
						// advance the x position of the child element rect for this item
						// by the width of this column
						rectElement.X += colWidth;

						// break if we're already past the visible element area
						if ( rectElement.X > rectElem.Right )
							break;
					}
				}
				#endregion	// PositionChildElements

				#region DrawsFocusRect

				/// <summary>
				/// DrawsFocusRect property (in addition to base prop.)
				/// </summary>
				protected override bool DrawsFocusRect
				{
					get
					{
						UltraListView listView = this.ListView;
						UltraListViewItem item = this.Item;

						// In full row select this element draws the focus rect for the whole row;
						// the main text area draws it otherwise, so only one of the two ever draws
						// it.
						return ( item.IsActive &&
								!item.IsInEditMode &&
								listView.ItemSettingsResolved.FullRowSelect );
					}
				}
				#endregion //DrawsFocusRect

				#region OnMouseHover
				/// <summary>
				/// Called on mousehover.
				/// </summary>
				protected internal override void OnMouseHover()
				{
					base.OnMouseHover();
					UltraListView listView = this.ListView;

					// The element can outlive its control, so hover handling stops when there is
					// no list view.
					if ( null == listView )
						return;

					// Tooltips for editors are shown only in non-iconic views.
					if ( !listView.IsViewIconic )
					{
						// Mouse position is turned into client coordinates so ElementFromPoint can
						// hit-test this element's children.
						Point mousePosition	= listView.PointToClient( System.Windows.Forms.Control.MousePosition );

						UIElement hoveredElement = this.ElementFromPoint( mousePosition );

						// Get the EmbeddableUIElementBase of this element.
						EmbeddableUIElementBase embeddableElement = null;
						// The hovered element may be a child inside an editor, so the walk climbs
						// parents to the nearest embeddable element.
						while ( null != hoveredElement )
						{
							embeddableElement = hoveredElement as EmbeddableUIElementBase;

							if ( null != embeddableElement )
								break;

							hoveredElement = hoveredElement.Parent;
						}

						string strTooltipText = string.Empty;

						if ( null != embeddableElement )
						{
							Point displayLocation;
							bool isListViewEditorMode = embeddableElement.Owner is ItemEditorOwner && listView.ItemSettings.TipStyle == ItemTipStyle.Automatic;
							// Automatic tips for the main item editor show just below the cursor;
							// other tips sit at the editor element's top-left corner in screen
							// coordinates.
							if ( isListViewEditorMode )
								displayLocation = new Point( System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y + System.Windows.Forms.SystemInformation.CursorSize.Height );
							else
								displayLocation = listView.PointToScreen( embeddableElement.Rect.Location );

							strTooltipText = listView.TooltipManager.GetToolTipText( embeddableElement );
							SubItemEditorOwner subItemEditor = embeddableElement.Owner as SubItemEditorOwner;
							// The column is passed only for sub item editors; the main item editor
							// passes null.
							listView.TooltipManager.ShowToolTip( strTooltipText, displayLocation, this.Item, subItemEditor != null ? subItemEditor.Column : null );
						}
					}
				}

				#endregion OnMouseHover

				#region WantsMouseHoverNotification

				/// <summary>
				/// Indicates whether the ui element will participate in the 'hovered' state tracking. If <b>false</b>, element will never be 'hovered'.
				/// </summary>
				protected override bool WantsMouseHoverNotification
				{
					get
					{
						return true;
					}
				}
		#endregion WantsMouseHoverNotification

			#endregion //Protected Methods
		#endregion // Base Class Overrides

		#region Private Methods

			#region GetImageData
			/// <summary>
			/// Uses the unresolved item state, unlike the appearance code above; returns true only
			/// when an image was found in the view's image list, so callers may use the image
			/// without a null check.
			/// </summary>
			private bool GetImageData( out Image image, out HAlign hAlign, out VAlign vAlign )
			{
				// have to do this to make compiler happy.
				AppearanceData appearance = new AppearanceData();

				// resolve the image and its alignment
				AppearancePropFlags requestedImageProps = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

				UltraListViewItem item = this.Item;

				// get the unresolved item state
				ItemStates state = item.GetItemState(false);

				// Resolves in the Image context, so the image alignment can differ from the text
				// area's.
				this.ListView.ItemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper( this.Item, ref appearance, ref requestedImageProps, state, ItemAppearanceResolutionContext.Image );

				
				image = appearance.GetImage( this.ListView.ViewSettings.ImageList);
				hAlign = appearance.ImageHAlign;
				vAlign = appearance.ImageVAlign;

				return image != null;
			}
			#endregion GetImageData

		#endregion //Private Methods
	}
}
