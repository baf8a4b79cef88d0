using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

using UIElementBorderStyle = Infragistics.Win.UIElementBorderStyle;

using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The top level ui element which represents a single UltraExplorerBarItem control.
	/// </summary>
	public class ItemUIElement : ItemUIElementBase
	{
		/// <summary>
		/// Remembered on every mouse down, before the base handler and the item see the event, so
		/// the latest button is on hand later in the gesture.
		/// </summary>
		private MouseButtons			lastButtonDown				= System.Windows.Forms.MouseButtons.None;
	 
		/// <summary>
		/// Initializes a new instance of a ItemUIElement.
		/// </summary>
		/// <param name="parent">The UIElement that contains this element.</param>
		/// <param name="item">The Item that this element represents.</param>
		public ItemUIElement( ItemAreaInnerUIElement parent, UltraExplorerBarItem item )
			: base ( parent, item )
		{
		}
		#region DrawForeground

		/// <summary>
		/// Logic for drawing the foreground of this element.  This method only exists for performance reasons.
		/// Can potentially provide custom drawing operations like custom hot in trackbar painting.
		/// </summary>
		/// <param name="drawParams">Parameter block containing the parameters for drawing operations.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// In the Office 2003 view a label-style item draws only a single line along its top
			// edge in place of the usual foreground; every other case falls through to the base
			// drawing.
			if (this.ExplorerBar.IsViewStyleOffice2003 && this.Item.IsLabelStyle)
			{
				AppearanceData appearance = new AppearanceData();
				// Only BackColor2 is requested, because the line is drawn in the resolved
				// secondary back colour.
				AppearancePropFlags flags = AppearancePropFlags.BackColor2;
				this.InitAppearance(ref appearance, ref flags);

				Pen pen = Utilities.CreatePen(appearance.BackColor2);

				Rectangle rectDrawingRect = drawParams.ElementDrawingRect;

				// Just draw a simple line.
				Point startingPoint = new Point(rectDrawingRect.Left, rectDrawingRect.Top);
				// Right - 1 keeps the line inside the element, since Right is one pixel past the
				// last column; a rect at X 0 with Width 100 draws from 0 to 99.
				Point endingPoint = new Point(rectDrawingRect.Right - 1, rectDrawingRect.Top);

				drawParams.Graphics.DrawLine(pen, startingPoint, endingPoint);
				// The pen is created here, so it is disposed here once the line is drawn.
				pen.Dispose();
			}
			else
				base.DrawForeground(ref drawParams);
		}

		#endregion DrawForeground

		#region BorderStyle

		/// <summary>
		/// Returns the border style of this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.Item.BorderStyleItemArea; }
		}

		#region BorderSides

		/// <summary>
		/// Indicates on which current sides of the element borders are drawn.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				// Label-style items in the Office 2003 view keep only a bottom border, which pairs
				// with the line drawn along the top in DrawForeground.
				if (this.ExplorerBar.IsViewStyleOffice2003 && 
					this.Item.IsLabelStyle)
				{
					return Border3DSide.Bottom;
				}

				return base.BorderSides;
			}
		}

		#endregion BorderSides

		#endregion BorderStyle

		#region InitAppearance

		/// <summary>
		/// Initializes an AppearanceData struct with the resolved appearance properties requested in <paramref name="requestedProps"/>.
		/// </summary>
		/// <param name="appearance">The AppearanceData struct to resolve.</param>
		/// <param name="requestedProps">Indicates which properties to resolve. After the call, indicates which properties 
		///		weren't resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Returns with the flags untouched, so every requested property still reads as
			// unresolved when the element has no item or no explorer bar.
			if (this.Item == null || this.ExplorerBar == null)
				return;

			// The element resolves as not in edit mode; only the text area passes the item's real
			// edit state through.
			this.Item.ResolveAppearanceHelper(ref appearance,
				ref requestedProps,
				false,
				this.Item.IsHotTracking,
				this.Item.Active,
				this.Item.CheckedResolved,
				this.Item.IsDisplayingLargeImages,
				this.ShouldResolveBackgroundAsHotTracking);
		}

		#endregion InitAppearance

		#region OnMouseDown

		/// <summary>
		/// Handler for mouse down to this element. This method will return true if we 
		/// recognize this mouse down as one of our events that we
		/// are going to handle. If false is returned the mouse down will be passed to the base element.
		/// </summary>
		/// <param name="e">Provides data for the Control.MouseDown event.</param>
		/// <param name="adjustableArea">An out parameter that indicates whether the part of the element that was hit for
		/// this mouse down is adjustable. For example, in a GanttView, if you click in a non-adjustable part of the element
		/// the GanttZoneScrollbar does not scroll to that position. If you click in an adjustable area (like the area below
		/// the white horizontal line of the scrollbar) then the scrollbar scrolls the view.</param>
		/// <param name="captureMouseForElement">An out parameter that indicates whether the element we want to propagate
		/// the mouse events to. For example, when you mouse down on the GanttZoneScrollbar it should capture the mouse
		/// and endure that the scrollbar receives the rest of the mouse events.</param>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Recorded before anything else so the value is already current while the base and the
			// item handle the event.
			this.lastButtonDown = e.Button;
			bool returnValue = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
			// The item is told after the base handler has run, and the base result is returned
			// unchanged whatever the item does.
			this.Item.DoMouseDown( e );
			return returnValue;
		}

		#endregion OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Handler for mouse up in this element. Will return true if the mouse up message is handled.
		/// </summary>
		/// <param name="e">Provides data for the Control.MouseUp event.</param>
		protected internal override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			// A right-button release outside design mode shows the item's context menu and is
			// reported as handled, so the base never sees that release.
			if ( ( e.Button & MouseButtons.Right ) == MouseButtons.Right
				&& null != this.ExplorerBar && !this.ExplorerBar.IsDesignMode )
			{
				ExplorerBar.ShowItemContextMenu( Item);
				return true;
			}
			else 
			{
				// A left-button release forces the children to be rebuilt so they pick up state
				// the click may have changed, such as checked or pressed.
				if ( e.Button == MouseButtons.Left )
				{
					// force all of the child elements to be recreated so they will update their properties
					//
					this.DirtyChildElements( true );
				}
			}

			return base.OnMouseUp( e );
		}

		#endregion OnMouseUp
		
		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse enters this element. Marks itself dirty so its child elements can be redrawn.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// The whole item only becomes the last hot-tracked item under HighlightEntireItem; for
			// the other styles the image and text areas set it themselves.
			if (this.ExplorerBar != null &&
				this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem)
			{
				this.ExplorerBar.LastHotTrackItem = this.Item;
			}

			base.OnMouseEnter();

			// refresh the ItemAreaUIElement so its HotTracking drawing is updated.
			//
			this.RefreshItemAreaDisplay();
		}
		#endregion OnMouseEnter
		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse leaves this element. Marks itself dirty so its child elements can be redrawn.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			if (this.ExplorerBar != null &&
				this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem)
			{
				this.ExplorerBar.LastHotTrackItem = null;
			}

			// The leave is stopped before the base handler and the refresh when the item no longer
			// has a group, or the group has no explorer bar.
			UltraExplorerBarGroup group = this.Group;

			if (null == group || null == group.ExplorerBar)
				return;

			base.OnMouseLeave();

			// refresh the ItemAreaUIElement so its HotTrack drawing is updated.
			//
			this.RefreshItemAreaDisplay();

		}
		#endregion OnMouseLeave

		#region Group
		/// <summary>
		/// Exposes the group that indicating the group to which the item belongs.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get
			{
				if (null != this.Item)
					return this.Item.Group;
				
				return null;
			}
		}
		#endregion Group

		#region IsMouseOver
		internal bool IsMouseOver
		{
			get
			{
				// The cursor is read at call time rather than from a mouse message, so the answer
				// still holds outside mouse handling.
				Point	mouseMessagePointScreenCoords	= Cursor.Position;
				Point	mouseMessagePointClientCoords	= this.Control.PointToClient( mouseMessagePointScreenCoords );
	
				return this.Rect.Contains( mouseMessagePointClientCoords );
			}
		}
		#endregion IsMouseOver

		#region IsLeftMouseButtonDown
		internal bool IsLeftMouseButtonDown
		{
			// Reads the global button state, so a left button pressed elsewhere and dragged in
			// still counts.
			get { return ( System.Windows.Forms.Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left; }
		}
		#endregion IsLeftMouseButtonDown

		#region IsMouseDownAndOver
		internal bool IsMouseDownAndOver
		{
			get { return this.IsLeftMouseButtonDown && this.IsMouseOver; }
		}
		#endregion IsMouseDownAndOver

		#region ShouldHighlight
		internal bool ShouldHighlight
		{
			get	
			{
				// No highlight while the control is editing or dragging, whatever the mouse
				// position.
				if ( this.Item.ExplorerBar.IsInEditMode || this.Item.ExplorerBar.isInDragOperation )
					return false;

				return	this.Item.SettingsResolved.HotTracking
					&&	this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem
					&&	this.IsMouseOver;
			}
		} 
		#endregion ShouldHighlight

		#region IsStateButton
		internal bool IsStateButton
		{
			get	{ return this.Item.IsStateButtonStyle; }
		}
		#endregion IsStateButton

		#region ShouldResolveBackgroundAsHotTracking
		internal bool ShouldResolveBackgroundAsHotTracking
		{
			get
			{
				// HighlightEntireItem always resolves the background as hot-tracked; otherwise
				// only a checked item the mouse is over does.
				if ( this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem )
					return true;

				return this.Item.CheckedResolved && this.Item.IsHotTracking;
			}
		}
		#endregion ShouldResolveBackgroundAsHotTracking

		#region ShouldDrawPressed
		internal bool ShouldDrawPressed
		{
			get
			{
				// The explorer-bar view style and label-style items never draw a pressed look.
				if ( this.ExplorerBar.IsViewStyleExplorerBar || this.Item.IsLabelStyle )
					return false;

				if ( !this.Item.IsPointInClickArea() )
					return false;

				// cannot be pressed while we are dragging an item.
				//
				if ( this.ExplorerBar.IsDragging )
					return false;
																		
				// A checked item stays pressed with no button held; an unchecked one only while
				// the left button is down and the cursor is over the element.
				return this.Item.CheckedResolved || this.IsMouseDownAndOver;
			}
		}
		#endregion ShouldDrawPressed



		#region ShouldTextAreaUseAllAvailableSpace

		private bool ShouldTextAreaUseAllAvailableSpace
		{
			get
			{
				EmbeddableEditorBase editor = this.Item.SettingsResolved.Editor;
                Infragistics.Win.UltraWinEditors.EmbeddableEditorButtonBase editorWithButton = editor as Infragistics.Win.UltraWinEditors.EmbeddableEditorButtonBase;
				bool hasButton = null != editorWithButton && (editorWithButton.HasButtonsLeft || editorWithButton.HasButtonsRight);

				// The text area then takes the full space given to it rather than the measured
				// size of the editor: while editing, with a custom editor, with an ink button, or
				// when the editor has buttons on either side.
				return this.Item.IsInEditMode || this.Item.HasCustomEditor || this.Item.IsDisplayingInkButton || hasButton;
			}
		}
		#endregion ShouldTextAreaUseAllAvailableSpace

		#region ItemAreaUIElement
		internal ItemAreaInnerUIElement ItemAreaUIElement
		{
			get { return this.GetAncestor( typeof( ItemAreaInnerUIElement ) ) as ItemAreaInnerUIElement; }
		}

		#region RefreshItemAreaDisplay
		internal void RefreshItemAreaDisplay()
		{
			ItemAreaInnerUIElement itemAreaElement = this.ItemAreaUIElement;

			if (itemAreaElement != null)
			{

				// Children are only marked dirty, not rebuilt at once, so they are recreated on
				// the next layout with the new hot-tracking state.
				itemAreaElement.DirtyChildElements(false);

				// invalidate the region to update the drawing for normal and hot tracking display purposes. Do not invalidate the parents on purpose.
				//
				itemAreaElement.Invalidate(true);

			}
		}
		#endregion RefreshItemAreaDisplay

		#endregion ItemAreaUIElement

		#region PositionChildElements
		/// <summary>
		/// Called when the child elements need to be positioned. This method will resolve all over all the children elements locations.
		/// </summary>
		protected override void PositionChildElements()
		{
			// save the old child elements so they can be used
			// to avoid creating new ui elements
			UIElementsCollection oldElements = this.ChildElements;
			
			// Must invalidate the ChildElements so that the elements we grab above
			// we don't get added to this collection twice.
			this.childElementsCollection = null;

			AppearanceData appData = new AppearanceData();

			// ImageHAlign and ImageVAlign appear twice in this set; OR-ing a flag again changes
			// nothing.
			AppearancePropFlags requestedProps =	AppearancePropFlags.Image |
                                                    AppearancePropFlags.ImageVAlign |
                                                    AppearancePropFlags.ImageHAlign |
                                                    AppearancePropFlags.ForeColor |
                                                    AppearancePropFlags.FontData |
                                                    AppearancePropFlags.TextHAlign |
                                                    AppearancePropFlags.TextVAlign |
                                                    AppearancePropFlags.ImageHAlign |
                                                    AppearancePropFlags.ImageVAlign;
		

			InitAppearance( ref appData, ref requestedProps );

			bool groupStyleOnlyShowsImages =
				this.Item.Group.SettingsResolved.Style == GroupStyle.LargeImages ||
				this.Item.Group.SettingsResolved.Style == GroupStyle.SmallImages;
			
			bool itemStyleIsText = this.Item.SettingsResolved.Style == ItemStyle.Label;

			// Image-only groups lay out just the image, except for label items, which still need
			// their text.
			if ( groupStyleOnlyShowsImages && !itemStyleIsText)
			{
				this.PositionChildElements_ImagesOnly( oldElements, ref appData );
			}
			else
			{
				this.PositionChildElements_ImagesWithText( oldElements, ref appData );

				if ( this.Item.IsDisplayingImage )
				{
					// Added last, so it follows the image and text areas in the child list.
					BetweenTextAndImageUIElement uiElementBetweenTextAndImage = this.GetBetweenTextAndImageUIElement(oldElements);
					uiElementBetweenTextAndImage.SetRect();
					this.ChildElements.Add(uiElementBetweenTextAndImage);
				}
			}	
		}
		#endregion PositionChildElements

		#region PositionChildElements_ImagesOnly

		private void PositionChildElements_ImagesOnly( UIElementsCollection oldElements, ref AppearanceData appData )
		{
			// get the rect of the area in which we'll be positioning our elements
			//
			Rectangle rect = this.RectInsideBorders;

			// determine the padding to use around the image
			//
			Padding imagePadding = null;

			if ( this.Item.IsDisplayingLargeImages )
				imagePadding = this.ExplorerBar.Metrics.Item.ImagePaddingLarge;
			else
				imagePadding = this.Item.ImagePaddingSmall;

			// create an item area ui element to place our image in
			//
			ItemImageAreaUIElement imageAreaElement = this.GetItemImageAreaUIElement(oldElements);
			// When no image area element can be had, no child at all is added for this item.
			if (imageAreaElement == null)
				return;

			// determine the size of the image area element
			//
			Size imageAreaElementSize = this.Item.ImageSize;
			// The padding is added on both sides; for example, a 16x16 image with 2 pixels of
			// padding all round gives a 20x20 area.
			imageAreaElementSize.Width += imagePadding.Left + imagePadding.Right;
			imageAreaElementSize.Height += imagePadding.Top + imagePadding.Bottom;

			// Starts at the top-left of the element and is only centred when touch metrics are on.
			Rectangle imageAreaElementRect = 
				new Rectangle(
				this.Rect.Left,
				this.Rect.Top,
				imageAreaElementSize.Width,
				imageAreaElementSize.Height );

			if (this.ExplorerBar.AreTouchMetricsEnabled)
			{
				DrawUtility.AdjustHAlign(HAlign.Center, ref imageAreaElementRect, this.Rect);
				DrawUtility.AdjustVAlign(VAlign.Middle, ref imageAreaElementRect, this.Rect);
			}

			imageAreaElement.Rect = imageAreaElementRect;

			// add the image area element to our child element list.
			//
			this.ChildElements.Add( imageAreaElement );

		}		
		#endregion PositionChildElements_ImagesOnly
		
		#region PositionChildElements_ImagesWithText

		private void PositionChildElements_ImagesWithText( UIElementsCollection oldElements, ref AppearanceData appData )
		{
			// get the rect of the area in which we'll be positioning our elements
			//
			Rectangle rect = this.RectInsideBorders;

			// determine the padding to use around the image
			//
			Padding imagePadding = null;

			if ( this.Item.IsDisplayingLargeImages )
				imagePadding = this.ExplorerBar.Metrics.Item.ImagePaddingLarge;
			else
				imagePadding = this.Item.ImagePaddingSmall;

			Image image = this.GetImage( ref appData );

			// should we show the image area ui element?
			//
			bool showImageUIElement = 
				( null != image || this.Item.SettingsResolved.ReserveImageSpace) ;
			
			// These group styles always reserve the image area, even when the item has no image.
			if ( this.Item.Group.SettingsResolved.Style == GroupStyle.LargeImages || 
				this.Item.Group.SettingsResolved.Style == GroupStyle.SmallImages || 
				this.Item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow
				)
						showImageUIElement = true;

			// create an item area ui element to place our image in
			//
			ItemImageAreaUIElement imageAreaElement = null;
			if ( showImageUIElement )
			{
				imageAreaElement = this.GetItemImageAreaUIElement(oldElements);
				// Returning here also leaves out the text area, so the item ends up with no
				// children.
				if (imageAreaElement == null)
					return;

				// determine the size of the image area element
				//
				Size imageAreaElementSize = this.Item.ImageSize;
				imageAreaElementSize.Width += imagePadding.Left + imagePadding.Right;
				imageAreaElementSize.Height += imagePadding.Top + imagePadding.Bottom;
			
				// This method computes its own size, with the padding and the hot-track border;
				// the size worked out just above is not passed to it.
				this.SizeAndPositionImageAreaElement( imageAreaElement, ref appData, imagePadding);

				// add the image area element to our child element list.
				//
				this.ChildElements.Add( imageAreaElement );
			}

			// create a text area ui element to place the text occupied by this item
			//
			UIElement textAreaElement = this.GetItemTextAreaUIElement(oldElements);

			bool textIsBelowImage = this.Item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow;
			this.PositionTextAreaElement( textAreaElement, ref appData, ref imageAreaElement, textIsBelowImage );

			// add the text area element to our child element list.
			//
			this.ChildElements.Add( textAreaElement );
		}

		private void SizeAndPositionImageAreaElement( ItemImageAreaUIElement imageAreaElement, ref AppearanceData appData, Padding imagePadding )
		{
			if ( null == imageAreaElement )
				return;

			// get the rect of the area in which we'll be positioning our elements
			//
			Rectangle rect = this.RectInsideBorders;

			UltraExplorerBarItem item = this.Item;
			UltraExplorerBarItemSettingsResolved settingsResolved = item.SettingsResolved;

			Rectangle itemImageAreaBounds = rect;

			Size itemImageSize = item.ImageSize;
			itemImageSize.Width += imagePadding.Left + imagePadding.Right;
			itemImageSize.Height += imagePadding.Top + imagePadding.Bottom;

			// Room for a border is only reserved when hot tracking highlights the image, since
			// only then does the image area draw one.
			bool shouldUseHotTrackBorder = settingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightImage;
			UIElementBorderStyle borderStyle = shouldUseHotTrackBorder ? settingsResolved.HotTrackBorderStyle : UIElementBorderStyle.None;
			Size borderSize = ItemUIElement.GetBorderSize(borderStyle);
			itemImageSize.Width += borderSize.Width;
			itemImageSize.Height += borderSize.Height;

			itemImageAreaBounds.Size = itemImageSize;

			// position the element appropriately within the item's area
			HAlign hAlign = appData.ImageHAlign;
			VAlign vAlign = appData.ImageVAlign;

			// first handle the alignment of the text horizontally
			switch ( hAlign )
			{
				case HAlign.Center:
					// Each half is rounded down on its own, so an odd leftover pixel can shift the
					// image one pixel left; a width of 101 and an image of 20 give an offset of 50
					// - 10 = 40.
					itemImageAreaBounds.X += rect.Width / 2 - itemImageSize.Width / 2;
					break;
				case HAlign.Right:
					itemImageAreaBounds.X = rect.Right - itemImageSize.Width;
					break;
			}			
			
			// Top keeps the Y of the area inside the borders; any value not matched here is
			// centred the same way as Middle.
			switch ( vAlign )
			{
				case VAlign.Top:
					break;
				case VAlign.Bottom:
					itemImageAreaBounds.Y = rect.Bottom - itemImageSize.Height;
					break;
				case VAlign.Middle:
				default:
					itemImageAreaBounds.Y += rect.Height / 2 - itemImageSize.Height / 2;
					break;
			}			
		
			imageAreaElement.Rect = itemImageAreaBounds;
		}

		internal static Size GetBorderSize( UIElementBorderStyle borderStyle )
		{
			// Returns an empty size straight away for no border, so no width calculation runs.
			if ( borderStyle == UIElementBorderStyle.None )		// no point in doing more work if there is no border style specified
				return Size.Empty;
			
			UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths( borderStyle, Border3DSide.All );

			// Both opposite sides are summed, so the result is the total extra width and height a
			// border adds.
			return new Size( borders.Left + borders.Right, borders.Top + borders.Bottom );
		}

		private ItemImageAreaUIElement GetItemImageAreaUIElement(UIElementsCollection oldElements)
		{
			// An element of the same type is taken from the old children when there is one, so
			// layout does not allocate a new element each time.
			ItemImageAreaUIElement imageAreaElement = ItemImageAreaUIElement.ExtractExistingElement( oldElements, typeof( ItemImageAreaUIElement ), true) as ItemImageAreaUIElement;
			if (imageAreaElement == null)
				imageAreaElement = new ItemImageAreaUIElement(this);
			// Set on reused elements as well, so a change to the item's Enabled setting reaches a
			// cached element.
			imageAreaElement.Enabled = this.Item.SettingsResolved.Enabled;
			return imageAreaElement;
		}
		private ItemTextAreaUIElement GetItemTextAreaUIElement(UIElementsCollection oldElements)
		{
			ItemTextAreaUIElement textAreaElement = ItemTextAreaUIElement.ExtractExistingElement( oldElements, typeof(ItemTextAreaUIElement), true) as ItemTextAreaUIElement;
			if (textAreaElement == null)
				textAreaElement = new ItemTextAreaUIElement(this);

			// make sure it is enabled
			textAreaElement.Enabled = this.Item.SettingsResolved.Enabled;
			return textAreaElement;
		
		}
		
		private BetweenTextAndImageUIElement GetBetweenTextAndImageUIElement(UIElementsCollection oldElements)
		{
			BetweenTextAndImageUIElement textAreaElement = BetweenTextAndImageUIElement.ExtractExistingElement( oldElements, typeof(BetweenTextAndImageUIElement), true) as BetweenTextAndImageUIElement;
			if (textAreaElement == null)
				textAreaElement = new BetweenTextAndImageUIElement(this);
			return textAreaElement;
		}

		private void PositionTextAreaElement( UIElement textAreaElement, 
												ref AppearanceData appData, 
												ref ItemImageAreaUIElement imageAreaElement, 
												bool textIsBelowImage)
		{
			// get the rect of the area in which we'll be positioning our elements
			//
			UltraExplorerBar ultraExplorerBar = this.ExplorerBar;
			if (ultraExplorerBar == null)
				return;

			UltraExplorerBarItem item = this.Item;
			if (item == null)
				return;

			UltraExplorerBarItemSettingsResolved settingsResolved = item.SettingsResolved;
			Rectangle rect = this.RectInsideBorders;

			ItemMetrics itemElementMetrics = ultraExplorerBar.Metrics.Item;
			Padding textPadding = itemElementMetrics.TextPadding;
			Padding paddingBetweenTextAndImage = itemElementMetrics.PaddingBetweenTextAndImage;

			// With no image area the image rect is empty, so all the insets below come to nothing
			// more than the padding terms.
			Rectangle imageRect = (null != imageAreaElement) ? imageAreaElement.Rect : Rectangle.Empty;

			bool useImageRectToInset = textIsBelowImage;

			// The text inset follows the image alignment, not the text alignment, because the text
			// has to make room on whichever side the image sits.
			bool textAlignIsLeft = appData.ImageHAlign == HAlign.Left;
			bool textAlignIsRight = appData.ImageHAlign == HAlign.Right;


			bool shouldUseHotTrackBorder = 
				settingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightText;

			UIElementBorderStyle borderStyle =
				shouldUseHotTrackBorder ? settingsResolved.HotTrackBorderStyle : UIElementBorderStyle.None;


			Size itemTextAreaBorderSize = GetBorderSize(borderStyle);

			// calculate the size of the area for the text
			Rectangle itemTextAreaBounds = rect;

			// if we use the image, match the text to the image
			if (useImageRectToInset)
			{
				// Text below the image starts under the image's bottom edge plus the padding
				// between them, and loses that much height.
				itemTextAreaBounds.Y = imageRect.Bottom + paddingBetweenTextAndImage.Top;
				itemTextAreaBounds.Height -= imageRect.Height + paddingBetweenTextAndImage.Top;
			}
			else
			{
				itemTextAreaBounds.X += (textAlignIsLeft ? imageRect.Width + paddingBetweenTextAndImage.Left : 0);
				// Left and right image alignments both take the image width plus padding from the
				// text width; a centred image takes nothing.
				itemTextAreaBounds.Width -= (textAlignIsLeft || textAlignIsRight ? 
												imageRect.Width + paddingBetweenTextAndImage.Right : 0);
			}

			// Do not inset the text area rect here. Leaving room for the text padding
			// is left to the text layout logic so that all parts of it use the same calculations.

			Rectangle textAreaBounds = itemTextAreaBounds;

			if (!this.ShouldTextAreaUseAllAvailableSpace)
			{
				EmbeddableEditorBase editor = settingsResolved.Editor;
				// The border width is taken off before measuring, so the measured text plus its
				// border still fits the space.
				int preferedTextWidth = itemTextAreaBounds.Width - itemTextAreaBorderSize.Width;

				Size textAreaSize = ItemMetrics.GetEditorSize(item, preferedTextWidth);
				textAreaBounds.Size = textAreaSize;
			}

			textAreaBounds.Width += itemTextAreaBorderSize.Width;
			textAreaBounds.Height += itemTextAreaBorderSize.Height;
			// After the border is added back, the size is clamped so the text area never grows
			// beyond the space given to it.
			textAreaBounds.Width = Math.Min(textAreaBounds.Width, itemTextAreaBounds.Width);
			textAreaBounds.Height = Math.Min(textAreaBounds.Height, itemTextAreaBounds.Height);


			// position the element appropriately within the item's area
			
			HAlign hAlign = appData.TextHAlign;
			VAlign vAlign = appData.TextVAlign;
			
			// first handle the alignment of the text horizontally
			switch ( hAlign )
			{
				case HAlign.Center:
					// For example, a 200-wide space and 120-wide text move X right by 100 - 60 =
					// 40.
					textAreaBounds.X += itemTextAreaBounds.Width / 2 - textAreaBounds.Width / 2;
					break;
				case HAlign.Right:
					textAreaBounds.X = itemTextAreaBounds.Right - textAreaBounds.Width;
					break;
				case HAlign.Left:
				default:
					break;
			}			
			
			// Top keeps the Y of the space; Middle and any unmatched value centre the text
			// vertically.
			switch ( vAlign )
			{
				case VAlign.Top:
					break;
				case VAlign.Bottom:
					textAreaBounds.Y = itemTextAreaBounds.Bottom - textAreaBounds.Height;
					break;
				case VAlign.Middle:
				default:
					textAreaBounds.Y += itemTextAreaBounds.Height / 2 - textAreaBounds.Height / 2;
					break;
			}			
		
			textAreaElement.Rect = textAreaBounds;
		}

		
		private void AdjustPositionForTextAlignment(Rectangle textArea, ref UIElement textAreaElement, ref AppearanceData appData, bool textIsBelowImage )
		{
			// if the element is aligned to to the top left, we are all set
			if ( appData.TextHAlign == HAlign.Left && appData.TextVAlign == VAlign.Top )
				return;
			
			// The spare room left inside the text area; it is negative when the element is larger
			// than the area.
			int leftOffset = textArea.Width - textAreaElement.Rect.Width;
			int topOffset = textArea.Height - textAreaElement.Rect.Height;

			int newLeft = textAreaElement.Rect.Left;
			int newTop = textAreaElement.Rect.Top;

			// position the element appropriately within the item's area
			switch ( appData.TextHAlign )
			{
				case HAlign.Right:
					newLeft += leftOffset;
					break;
				case HAlign.Center:
					newLeft += leftOffset / 2;
					break;
				case HAlign.Left:
				default:
					break;
			}

			switch ( appData.TextVAlign )
			{
				case VAlign.Bottom:
					// With the text below the image, bottom alignment keeps the text directly
					// under the image.
					if (!textIsBelowImage)
						newTop += topOffset;
					break;
				case VAlign.Middle:
					newTop += topOffset / 2;
					break;
				case VAlign.Top:
				default:
					break;
			}

			// update the position of the element
			//
			textAreaElement.Rect = new Rectangle( newLeft,
				newTop,
				textAreaElement.Rect.Width,
				textAreaElement.Rect.Height );
		}

		private void AdjustForMaxLines( ref UIElement textAreaElement, bool textIsBelowImage )
		{
			// A value of 1 exits without measuring anything.
			int maxLines = this.Item.SettingsResolved.MaxLines;

			// This is the default so no need to change. In case we are one line space will not determine correctly.
			if ( maxLines == 1 )
				return;

			
			AppearanceData appData = new AppearanceData();

			AppearancePropFlags requestedProps =	AppearancePropFlags.ForeColor |
				AppearancePropFlags.FontData |
				AppearancePropFlags.TextHAlign |
				AppearancePropFlags.TextVAlign |
				AppearancePropFlags.ImageHAlign |
				AppearancePropFlags.ImageVAlign;
		

			InitAppearance( ref appData, ref requestedProps );
			
			Font font = this.ExplorerBar.Font;
			Font fontToUse = null;

			if (appData.HasFontData)
			{
				// Any font made from the appearance is owned here and disposed once the text has
				// been measured.
				fontToUse = appData.CreateFont(font);
				if (null != fontToUse)
					font = fontToUse;
			}

			// The cached graphics is released straight after measuring so it is not held.
			Graphics graphics = DrawUtility.GetCachedGraphics(this.ExplorerBar);
            Size sizeMax = DrawUtility.MeasureString(graphics, this.Item.Text, font, DrawUtility.GetGdiDrawStringFlags(this)).ToSize();
			DrawUtility.ReleaseCachedGraphics(graphics);

			if (null != fontToUse)
				fontToUse.Dispose();

			// If the width of the text area is greater than the minimum width required for the text we 
			// are fine and don't need to adjust.
			if ( sizeMax.Width < textAreaElement.Rect.Width )
				return;



			// One measured line height times the line count; a 15-pixel line with 3 lines needs 45
			// pixels.
			int multipliedHeight = sizeMax.Height;
			multipliedHeight *= maxLines;

			// The area should be just as high as the text so our max lines can be drawn correctly.
			if ( textAreaElement.Rect.Height > multipliedHeight )
			{
				int verticalOffset = 0;
				// The element is shrunk to that height, and the offset keeps middle or bottom
				// alignment within the old rect.
				if ( appData.TextVAlign == VAlign.Middle )
					verticalOffset =  ( textAreaElement.Rect.Height - multipliedHeight ) / 2  ;
				else if ( appData.TextVAlign == VAlign.Bottom && !textIsBelowImage )
					verticalOffset = textAreaElement.Rect.Height - multipliedHeight;

				textAreaElement.Rect = new Rectangle( textAreaElement.Rect.Left, 
														textAreaElement.Rect.Top + verticalOffset,
														textAreaElement.Rect.Width,
														multipliedHeight );
			}
		}


		#endregion PositionChildElements_ImagesWithText
		
		#region GetImage

		/// <summary>
		/// An image from the appearance wins; the explorer bar's default item image is only used
		/// when UseDefaultImage is set; otherwise the result is null.
		/// </summary>
		internal Image GetImage( ref AppearanceData appData )
		{

			// get the image
			if ( null != appData.Image )
				return appData.GetImage( this.ImageList );
			
			// use the default item image.
			if ( this.Item.SettingsResolved.UseDefaultImage )
				return this.Item.ExplorerBar.GetDefaultItemImage( this.Item );

			return null;
		}

		internal ImageList ImageList
		{
			get
			{
				// The image list is picked to match the size of image the item is showing.
				if ( this.Item.IsDisplayingLargeImages )
					return this.Item.ExplorerBar.ImageListLarge;
				else
					return this.Item.ExplorerBar.ImageListSmall;
			}
		}
		
		#endregion GetImage
		#region NotificationBadgeProvider

		protected override Infragistics.Win.Notifications.INotificationBadgeProvider NotificationBadgeProvider
		{
			get { return this.Item; }
		}

		#endregion //NotificationBadgeProvider

		#region IUIAutomationProvider implementation

		#region CreateUIAutomationProvider

		/// <summary>
		/// Creates an automation provider to expose this element and its functionality to UI Automation.
		/// </summary>
		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
		{
			// The provider comes from the item's stub rather than the element, so the item is what
			// UI Automation sees.
			return this.Item.GetUiaProviderStub().Provider;
		}

		#endregion CreateUIAutomationProvider

		#region UIAutomationProvider

		/// <summary>
		/// Gets the automation provider for this element. This is the object which will be vended when UIA is querying this element.
		/// </summary>
		public override IRawElementProviderFragment UIAutomationProvider
		{
			// Each read goes through CreateUIAutomationProvider, so it is whatever the item's stub
			// returns at that moment.
			get { return this.CreateUIAutomationProvider(); }
		}

		#endregion UIAutomationProvider

		#region IsUiaElement

		/// <summary>
		/// Override to indicate that this element is visible to UIA and deviates from its parent on the
		/// surface that a user would see when compared to an imaginary UIElement parent that has the same
		/// depth and positioning as the control it belongs to.
		/// </summary>
		public override bool IsUiaElement
		{
			get { return true; }
		}

		#endregion IsUiaElement

		#endregion IUIAutomationProvider implementation
	}
}
