using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Represents the area that visually holds the 'gap' between the Text and ImageArea
	/// </summary>
	public class BetweenTextAndImageUIElement : ItemConstituentUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="BetweenTextAndImageUIElement"/>
		/// </summary>
		/// <param name="parent">The parent of this element.</param>
		public BetweenTextAndImageUIElement( ItemUIElement parent ) : base( parent ) 
		{
		}


		#region Event handlers

		#region OnMouseEnter

		/// <summary>
		/// Called when this element's physical location within its parent 
		/// element becomes the mouse's cursor.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
            UltraExplorerBar bar = this.ExplorerBar;

			if (bar != null)
			{
				// With HighlightEntireItem the item element tracks hot state itself. For other
				// styles, the gap between image and text has to mark the item as hot so that the
				// hover does not flicker off while the mouse crosses the gap.
				ItemUIElement itemElem = this.GetAncestor(typeof(ItemUIElement)) as ItemUIElement;
				if(itemElem != null && itemElem.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.HighlightEntireItem)
				{
					bar.LastHotTrackItem = itemElem.Item;
				}
			}

            // The base handler runs after LastHotTrackItem is set, and the item area is refreshed
            // after that so the repaint shows the new hot item.
            base.OnMouseEnter();

			// Refresh the item area only
			this.ItemUIElement.RefreshItemAreaDisplay();
		}

		#endregion //OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when this element no longer is the element under the 
		/// mouse's cursor.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
            UltraExplorerBar bar = this.ExplorerBar;

			if (bar != null)
			{
				ItemUIElement itemElem = this.GetAncestor(typeof(ItemUIElement)) as ItemUIElement;
				if(itemElem != null && itemElem.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.HighlightEntireItem)
				{
					// Clears the hot item for any hot-track style except HighlightEntireItem, even
					// if another item is now hot. The OnMouseEnter of the next element sets it
					// again.
					bar.LastHotTrackItem = null;
				}
			}

			// As on enter, the hot item is updated before the base call and the repaint.
			base.OnMouseLeave();

			// Refresh the item area only
			this.ItemUIElement.RefreshItemAreaDisplay();
		}

		#endregion //OnMouseLeave

		#endregion Event handlers

		#region PRIVATE DOTNET_Code_Upgrade_Helpers

		#region ItemUIElement

		private ItemUIElement ItemUIElement
		{
			get
			{
				// Null if the parent is not an ItemUIElement. SetRect and the mouse handlers
				// dereference it without checking.
				return this.Parent as ItemUIElement;
			}
		}

		#endregion // ItemUIElement
		#region SetRect

		internal void SetRect( )
		{
            UltraExplorerBarItem item = this.ItemUIElement.Item;

			// An item with no group has no group style to lay out by, so the rect is left
			// unchanged.
			if ( item.Group == null )
				return;

			ItemTextAreaUIElement textElement = this.ItemUIElement.GetDescendant( typeof( ItemTextAreaUIElement ) ) as ItemTextAreaUIElement;
			ItemImageAreaUIElement imageElement = this.ItemUIElement.GetDescendant( typeof( ItemImageAreaUIElement ) ) as ItemImageAreaUIElement;
			

			if (textElement == null)
				return;

			Rectangle textRect = textElement.Rect;

			// With no image area, an empty rect stands in, so the gap is measured from coordinate
			// 0.
			Rectangle imageRect = imageElement == null ? Rectangle.Empty : imageElement.Rect;

			Rectangle betweenRect = Rectangle.Empty;

			// calculate the fill rectangle
			// for large images with text below get a rectangle between bottom of image and top of text area
			if (item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow)
			{
				// For text below the image, the gap spans from the image bottom to the text top,
				// across the width of the text. For example, an image bottom of 40 and a text top
				// of 44 give a height of 4. If the text overlaps the image, the height goes
				// negative.
				betweenRect = new Rectangle(textRect.Left, imageRect.Bottom, textRect.Width, textRect.Top - imageRect.Bottom);
			}
			// otherwise see if the text location is left or right of the image location
			else
			{
				// If text and image start at the same Left, neither branch runs and the rect stays
				// empty.
				if (textRect.Left > imageRect.Left)
					betweenRect = new Rectangle(imageRect.Right, textRect.Top, textRect.Left - imageRect.Right, textRect.Height);
				else if (textRect.Left < imageRect.Left)
					betweenRect = new Rectangle(textRect.Right, textRect.Top, imageRect.Left - textRect.Right, textRect.Height);
			}

			// Every call overwrites the rect, so an earlier gap never survives a layout pass.
			this.Rect = betweenRect;
		}

		#endregion // SetRect
		#region DrawBackColor

		/// <summary>
		/// This Element is transparent.
		/// </summary>
		/// <param name="drawParams">Contains information used for drawing</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }

		#endregion // DrawBackColor
		#region DrawImageBackground

		/// <summary>
		/// This Element is transparent.
		/// </summary>
		/// <param name="drawParams">Contains information used for drawing</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }

		#endregion // DrawImageBackground
		#region InitAppearance

		/// <summary>
		/// Called when the appearance needs to be initialized.
		/// </summary>
		/// <param name="appearance">The structure to initialize.</param>
		/// <param name="requestedProps">Flags that specify which properties need to be copied.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		#endregion // InitAppearance

		#endregion // PRIVATE DOTNET_Code_Upgrade_Helpers
	}
}
