using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A UI Element that corresponds to the area an items image can occupy
	/// </summary>
	public class ItemImageAreaUIElement : ItemConstituentUIElementBase
	{
		/// <summary>
		/// Initializes a new ItemImageAreaUIElement
		/// </summary>
		/// <param name="parent">The parent ui element</param>
		public ItemImageAreaUIElement( ItemUIElement parent )
			: base( parent )
		{
		}

		#region Item

		/// <summary>
		/// Returns the item this element represents.
		/// </summary>
		public UltraExplorerBarItem Item 
		{ 
			get 
			{
				// The cast throws when the parent is not an ItemUIElement; the constructor only
				// accepts one.
				return ((ItemUIElement)parentElement).Item; 
			}
		}

		#endregion Item

		#region DrawBackColor
		/// <summary>
		/// Draw an optional back color for the image area.
		/// </summary>
		/// <param name="drawParams">Draw parameters passed in from the Draw operation.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// If a custom back color has been set for a checked item it should  take precedance over highlighting. A checked item is already highlighted in a sense.
			if ( this.Item.CheckedResolved )
				return;

			// The null check on Item comes after CheckedResolved has already been read above.
			if (this.Item == null ||
				!this.Item.IsHotTracking ||
				this.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.HighlightImage)
			{
				return;
			}

			// draw the text area background as we normally would
			base.DrawBackColor( ref drawParams );
		}

		#endregion DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Draw an optional image background for this element.
		/// </summary>
		/// <param name="drawParams">Draw parameters passed in from the Draw operation.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}
		#endregion

		#region PositionChildElements

		/// <summary>
		/// Called when the child elements need to be positioned. This method will resolve all over all the children elements locations.
		/// </summary>
		protected override void PositionChildElements()
		{
			// get the rect of the area in which we'll be positioning our elements
			//
			Rectangle rect = this.RectInsideBorders;

			// save the old child elements so they can be used
			// to avoid creating new ui elements
			UIElementsCollection oldElements = this.ChildElements;

			// Must invalidate the ChildElements so that the elements we grabed above
			// we don't add to this collection twice.
			this.childElementsCollection = null;

			AppearanceData appData = new AppearanceData();

			AppearancePropFlags requestedProps =	AppearancePropFlags.Image |
                                                    AppearancePropFlags.ImageVAlign |
                                                    AppearancePropFlags.ImageHAlign;

			InitAppearance( ref appData, ref requestedProps );

			// determine the padding to use around the image
			//
			Padding imagePadding = null;

			if ( this.Item.IsDisplayingLargeImages )
				imagePadding = this.Item.ExplorerBar.Metrics.Item.ImagePaddingLarge;
			else
				imagePadding = this.Item.ImagePaddingSmall;

			Image image = this.ItemUIElement.GetImage( ref appData );

			ImageUIElement imageElement = this.GetImageUIElement(oldElements, image);
			if (imageElement == null)
				return;

			// add the ImageElement to our child element list.
			//
			this.InitializeImageUIElement( imageElement, ref appData );

			this.ChildElements.Add( imageElement );
		}
		#endregion PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Initializes an AppearanceData struct with the resolved appearance properties requested in <paramref name="requestedProps"/>.
		/// </summary>
		/// <param name="appearance">The AppearanceData struct to resolve.</param>
		/// <param name="requestedProps">Indicates which properties to resolve. After the call, indicates which properties 
		///		weren't resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraExplorerBarItem item = this.Item;

			if ( null == item || null == item.ExplorerBar )
				return;

			// Checked item should most likely not have transparent color changed.
			if ( item.CheckedResolved )
			{
				appearance.BorderColor = Color.Transparent;
				appearance.BorderColor2 = Color.Transparent;
				appearance.BorderColor3DBase = Color.Transparent;

				// The border colours set just above are removed from the request, so the resolver
				// does not overwrite them with transparent in place.
				requestedProps &= ~(AppearancePropFlags)DrawUtility.BorderColorFlags;
			}

			item.ResolveAppearanceHelper( ref appearance, 
				ref requestedProps, 
				false, 
				item.IsHotTracking,
				item.Active,
				item.CheckedResolved,
				item.IsDisplayingLargeImages,
				this.ShouldResolveBackgroundAsHotTracking );
		}
		#endregion InitAppearance
		#region BorderStyle
		/// <summary>
		/// Returns the border style of this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				return this.Item.BorderStyleItemImageArea; 
			}
		}


		#endregion BorderStyle

		#region ShouldResolveBackgroundAsHotTracking
		internal bool ShouldResolveBackgroundAsHotTracking
		{
			get { return this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightImage; }
		}
		#endregion ShouldResolveBackgroundAsHotTracking
		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse enters this element. Marks itself dirty so its child elements can be redrawn.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;

			if (explorerBar != null &&
				this.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.HighlightEntireItem)
			{
				// The image area only sets the last hot-track item for styles other than
				// HighlightEntireItem, which the item element handles itself.
				explorerBar.LastHotTrackItem = this.Item;
			}

			base.OnMouseEnter();

			// refresh the ItemAreaUIElement so its HotTracking drawing is updated.
			//
			this.ItemUIElement.RefreshItemAreaDisplay();
		}

		#endregion

		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse leaves this element. Marks itself dirty so its child elements can be redrawn.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;

			if (explorerBar != null &&
				this.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.HighlightEntireItem)
			{
				explorerBar.LastHotTrackItem = null;
			}

			base.OnMouseLeave();

			// refresh the ItemAreaUIElement so its HotTrack drawing is updated.
			//
			this.ItemUIElement.RefreshItemAreaDisplay();
		}

		#endregion OnMouseLeave

		#region InitializeImageUIElement

		private void InitializeImageUIElement( ImageUIElement imageElement, ref AppearanceData appData )
		{
			// get the rect of the area in which we'll be positioning our elements
			//
			Rectangle rect = this.RectInsideBorders;

			// determine the padding to use around the image
			//
			Padding imagePadding = null;

			if ( this.Item.IsDisplayingLargeImages )
				imagePadding = this.Item.ExplorerBar.Metrics.Item.ImagePaddingLarge;
			else
				imagePadding = this.Item.ImagePaddingSmall;

			// we know the size of the image already so we can position the image element
			// so that its center is in the center of its parent
			//
			int imageWidth = this.Item.ImageSize.Width;
			int imageHeight = this.Item.ImageSize.Height;

			// We generate the colormap specifically for the image.
			Color imageTransparentColor = this.Item.ExplorerBar.ImageTransparentColor;

			UltraExplorerBarUtility.ApplyTransparentColor(imageElement, imageTransparentColor);

			// Scaling is switched on only when the image rect differs from the size the item
			// wants.
			if (imageElement.ImageRect.Size == this.Item.ImageSize)
				imageElement.Scaled = false;
			else
				imageElement.Scaled = true;

			imageElement.Enabled = this.Item.SettingsResolved.Enabled;

			imageElement.Shadowed = this.ShouldShadowImage;
			
			imageElement.ReserveShadowSpace = this.Item.ExplorerBar.IsViewStyleXP;

			// Position a few pixels to hop when pressed.
			int mouseDownOffset = 0;
			// In the Office 2000 view a pressed item moves its image one pixel down and right.
			if ( this.Item.ExplorerBar.IsViewStyleOffice2000 && this.ItemUIElement.ShouldDrawPressed )
				mouseDownOffset = 1;

			// Centres the image in this element, with each half rounded down separately.
			Size offset = new Size( this.Rect.Width / 2 - imageWidth / 2, this.Rect.Height / 2 - imageHeight / 2 );

			int youReForShadow = 0;
			// The XP view adds 2 pixels to each side of the image rect as room for the shadow.
			if (imageElement.ReserveShadowSpace)
				youReForShadow = 2;

			imageElement.Rect = new Rectangle( this.Rect.Left + offset.Width + mouseDownOffset,
				this.Rect.Top + offset.Height + mouseDownOffset, imageWidth + youReForShadow, imageHeight + youReForShadow );
		}

		private ImageUIElement GetImageUIElement(UIElementsCollection oldElements, Image image)
		{
			// we must have an image in order to create an ImageUIElement
			//
			if ( null == image )
				return null;

			// see if theres an image ui element in our cache that we can use
			//
			ImageUIElement imageElement = ImageUIElement.ExtractExistingElement( oldElements, typeof( ImageUIElement ), true) as ImageUIElement;

			// Image element wasn't found so create a new one.
			if ( null == imageElement )
			{				
				// create an ImageUIElement
				//
				imageElement = new ImageUIElement( this, image );	// we don't want to use the image from the ImageSettings object, even if we were resolving appData
			}
			else
			{
				// Use the image we've grabbed.
				//
				imageElement.Image = image;
				// A reused element is reset, so that Enabled and colour maps left over from
				// earlier use do not carry over before it is set up again.
				imageElement.Enabled = true;
				imageElement.ColorMaps = null;
			}

			return imageElement;
		}

		#endregion // InitializeImageUIElement
		#region ItemUIElement

		internal ItemUIElement ItemUIElement
		{
			get { return this.parentElement as ItemUIElement; }
		}
		#endregion ItemUIElement
		#region ShouldShadowImage

		internal bool ShouldShadowImage
		{
			get
			{
				// The shadow only shows in the XP view, on an enabled element, for an item that is
				// hot-tracked but not pressed and whose style allows highlighting.
				return
					this.Enabled &&
					this.Item.ExplorerBar.IsViewStyleXP &&
					this.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.NoHighlight &&
					this.Item.IsHotTracking &&
					!this.ItemUIElement.ShouldDrawPressed;
			}
		}
		#endregion ShouldShadowImage
		#region ShouldHighlight
		internal bool ShouldHighlight
		{
			get	
			{
				if ( this.Item.ExplorerBar.IsInEditMode || this.Item.ExplorerBar.isInDragOperation )
					return false;

				return	this.Item.SettingsResolved.HotTracking
					&&	this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightImage
					&&	((ItemUIElement)this.parentElement).IsMouseOver;
			}
		} 
		#endregion ShouldHighlight
		#region IsMouseOver
		internal bool IsMouseOver
		{
			get
			{
				Point	mouseMessagePointScreenCoords	= Cursor.Position;
				Point	mouseMessagePointClientCoords	= this.Control.PointToClient( mouseMessagePointScreenCoords );
	
				return this.Rect.Contains( mouseMessagePointClientCoords );
			}
		}
		#endregion IsMouseOver
		#region IsMouseDown

		internal bool IsMouseDown
		{
			get { return ( System.Windows.Forms.Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left; }
		}

		#endregion IsMouseDown
	}
}
