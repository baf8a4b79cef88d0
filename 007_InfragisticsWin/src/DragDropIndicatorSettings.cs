using System;
using System.Collections.Generic;
using Infragistics.Shared;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win
{
	using System.Drawing;
    using System.Drawing.Imaging;

    /// <summary>
	/// The Drag &amp; Drop indicator settings.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
    [Serializable]
	public class DragDropIndicatorSettings : SubObjectBase, ISerializable
	{
        /// <summary>
        /// The default color
        /// </summary>
        public static readonly Color	DEFAULT_COLOR = Color.Empty;

		/// <summary>
		/// A <see cref="Image"/> for the bottom drop indicator.
		/// </summary>
		private Image imageBottom;

		/// <summary>
		/// A <see cref="Image"/> for the left drop indicator.
		/// </summary>
		private Image imageLeft;

		/// <summary>
		/// A <see cref="Image"/> for the right drop indicator.
		/// </summary>
		private Image imageRight;

		/// <summary>
		/// A <see cref="Image"/> for the top drop indicator.
		/// </summary>
		private Image imageTop;

		/// <summary>
		/// A <see cref="Color"/> for the brush indicator
		/// </summary>
		private Color brushColor = DEFAULT_COLOR;

        /// <summary>
        /// Whether the top image should be colorized
        /// </summary>
        private bool        shouldColorizeImage;

        /// <summary>
        /// Colorized down arrow image
        /// </summary>
        private Image       colorizedDownArrowImage;

        /// <summary>
        /// The image cache
        /// </summary>
        private Dictionary<DragDropIndicatorManager.DropIndicatorSide, Image> dropIndicatorImageCache = new Dictionary<DragDropIndicatorManager.DropIndicatorSide,Image>();

		/// <summary>
		/// Constructor. 
		/// </summary>
		public DragDropIndicatorSettings()
		{
		}

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="bottomImage">The <see cref="Image"/> for the bottom indicator.</param>
		/// <param name="leftImage">The <see cref="Image"/> for the left indicator.</param>
		/// <param name="rightImage">The <see cref="Image"/> for the right indicator.</param>
		/// <param name="topImage">The <see cref="Image"/> for the top indicator.</param>
		/// <param name="brushColor">The brush</param>
        public DragDropIndicatorSettings(Image bottomImage, Image leftImage, Image rightImage, Image topImage, Color brushColor)
		{
			this.imageBottom = bottomImage;
			this.imageLeft = leftImage;
			this.imageRight = rightImage;
			this.imageTop = topImage;
            this.brushColor = brushColor;
            // The cache is empty at this point, so this call has no effect. It only keeps the
            // constructors consistent with the setters.
            this.ClearCachedImages();
		}

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="bottomImage">The <see cref="Image"/> for the bottom indicator.</param>
        /// <param name="leftImage">The <see cref="Image"/> for the left indicator.</param>
        /// <param name="rightImage">The <see cref="Image"/> for the right indicator.</param>
        /// <param name="topImage">The <see cref="Image"/> for the top indicator.</param>
        /// <param name="brushColor">The brush</param>
        /// <param name="shouldColorize">ShouldColorize</param>
        public DragDropIndicatorSettings(Image bottomImage, Image leftImage, Image rightImage, Image topImage, Color brushColor, bool shouldColorize)
        {
            this.imageBottom = bottomImage;
            this.imageLeft = leftImage;
            this.imageRight = rightImage;
            this.imageTop = topImage;
            this.brushColor = brushColor;
            this.shouldColorizeImage = shouldColorize;
            this.ClearCachedImages();
        }

		/// <summary>
		/// Constructor.
		/// </summary>
		protected DragDropIndicatorSettings(SerializationInfo info, StreamingContext context)
		{
			// Every field is brought to its default first, so a side missing from the stream stays
			// null and the colour stays DEFAULT_COLOR. This works because the cache dictionary is
			// created by its field initializer before this body runs. ShouldColorizeImage is never
			// written to the stream, so it is always false after deserialization.
			this.Reset();

			foreach ( SerializationEntry entry in info )
			{				
				switch ( entry.Name )
				{
					case "ImageBottom":					
						this.imageBottom = (Image)Shared.Serialization.Utils.DeserializeProperty( entry, typeof(Image), this.imageBottom );
						break;
					case "ImageLeft":					
						this.imageLeft = (Image)Shared.Serialization.Utils.DeserializeProperty( entry, typeof(Image), this.imageLeft );
						break;
					case "ImageRight":					
						this.imageRight = (Image)Shared.Serialization.Utils.DeserializeProperty( entry, typeof(Image), this.imageRight );
						break;
					case "ImageTop":					
						this.imageTop = (Image)Shared.Serialization.Utils.DeserializeProperty( entry, typeof(Image), this.imageTop );
						break;
					case "BrushColor":					
						this.brushColor = (Color)Shared.Serialization.Utils.DeserializeProperty( entry, typeof(Color), this.brushColor );
						break;
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Image"/> of the drop indicator.
		/// </summary>
        [LocalizedDescription("LD_DragDropIndicatorSettings_ImageLeft")]
		public Image ImageLeft
		{
			get
			{
                return this.imageLeft;
			}
			set
			{
                // This compares references. Reassigning the same Image instance does nothing, so
                // if that image is changed in place the cached derived images are not rebuilt.
                if (this.imageLeft != value)
				{
                    this.imageLeft = value;

					this.ClearCachedImages();
					this.NotifyPropChange( DragDropIndicatorSettingsPropIds.ImageLeft );
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Image"/> of the docking indicator.
		/// </summary>
        [LocalizedDescription("LD_DragDropIndicatorSettings_ImageRight")]
		public Image ImageRight
		{
			get
			{
				return this.imageRight;
			}
			set
			{
                if (this.imageRight != value)
				{
                    this.imageRight = value;

					this.ClearCachedImages();
					this.NotifyPropChange( DragDropIndicatorSettingsPropIds.ImageRight );
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Image"/> of the docking indicator.
		/// </summary>
        [LocalizedDescription("LD_DragDropIndicatorSettings_ImageTop")]
		public Image ImageTop
		{
			get
			{
				return this.imageTop;
			}
			set
			{
                if (this.imageTop != value)
				{
                    this.imageTop = value;

					this.ClearCachedImages();
					this.NotifyPropChange( DragDropIndicatorSettingsPropIds.ImageTop );
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Image"/> of the docking indicator.
		/// </summary>
        [LocalizedDescription("LD_DragDropIndicatorSettings_ImageBottom")]
		public Image ImageBottom
		{
			get
			{
				return this.imageBottom;
			}
			set
			{
                if (this.imageBottom != value)
				{
                    this.imageBottom = value;

					this.ClearCachedImages();
					this.NotifyPropChange( DragDropIndicatorSettingsPropIds.ImageBottom );
				}
			}
		}

        /// <summary>
        /// Gets or sets the <see cref="Color"/> for the brush
        /// </summary>
        [LocalizedDescription("LD_DragDropIndicatorSettings_BrushColor")]
        public Color Color
        {
            get { return this.brushColor; }
            set 
            {
                // This setter has no equality check. Assigning the same colour still clears the
                // cache and raises the change notification.
                this.brushColor = value; 

                // Reset cached images
                this.ClearCachedImages();
               
                this.NotifyPropChange( DragDropIndicatorSettingsPropIds.Color );
            }
        }

        /// <summary>
        /// Gets the resolved <see cref="Image"/> for the left drop indicator.
        /// If no image is specified it creates it from one of the other images.
        /// </summary>
        internal Image ImageLeftResolved
        {
            get
            {
                // A missing key and a stored null are treated the same way. When no image can be
                // resolved, null is cached and the side is resolved again on every read until an
                // image becomes available.
                if (false == this.dropIndicatorImageCache.ContainsKey(DragDropIndicatorManager.DropIndicatorSide.Left) ||
                    this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Left] == null)
                {
                    this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Left] = this.ResolveDropIndicatorImage(DragDropIndicatorManager.DropIndicatorSide.Left);
                }
                return this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Left];
            }
        }

        /// <summary>
        /// Gets the resolved <see cref="Image"/> for the right drop indicator.
        /// If no image is specified it creates it from one of the other images.
        /// </summary>
        internal Image ImageRightResolved
        {
            get
            {
                if (false == this.dropIndicatorImageCache.ContainsKey(DragDropIndicatorManager.DropIndicatorSide.Right) ||
                    this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Right] == null)
                {
                    this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Right] = this.ResolveDropIndicatorImage(DragDropIndicatorManager.DropIndicatorSide.Right);
                }
                return this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Right];
            }
        }

        /// <summary>
        /// Gets the resolved <see cref="Image"/> for the top drop indicator.
        /// If no image is specified it creates it from one of the other images.
        /// </summary>
        internal System.Drawing.Image ImageTopResolved
        {
            get
            {
                if (false == this.dropIndicatorImageCache.ContainsKey(DragDropIndicatorManager.DropIndicatorSide.Top) ||
                    this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Top] == null)
                {
                    this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Top] = this.ResolveDropIndicatorImage(DragDropIndicatorManager.DropIndicatorSide.Top);
                }
                return this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Top];
            }
        }

        /// <summary>
        /// Gets the resolved <see cref="Image"/> for the bottom drop indicator.
        /// If no image is specified it creates it from one of the other images.
        /// </summary>
        internal System.Drawing.Image ImageBottomResolved
        {
            get
            {
                if (false == this.dropIndicatorImageCache.ContainsKey(DragDropIndicatorManager.DropIndicatorSide.Bottom) ||
                    this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Bottom] == null)
                {
                    this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Bottom] = this.ResolveDropIndicatorImage(DragDropIndicatorManager.DropIndicatorSide.Bottom);
                }
                return this.dropIndicatorImageCache[DragDropIndicatorManager.DropIndicatorSide.Bottom];
            }
        }

        /// <summary>
        /// Gets a boolean indicating whether any image is set.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsAnyDropIndicatorImageSet
        {
            get
            {
                // An image counts as set only when its field is non-null. Resolved or cached
                // images do not count.
                return this.ShouldSerializeImageBottom() ||
                    this.ShouldSerializeImageLeft() ||
                    this.ShouldSerializeImageRight() ||
                    this.ShouldSerializeImageTop();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the top image should be colorized and used for all sides
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldColorizeImage
        {
            get { return this.shouldColorizeImage; }
            set
            {
                // Changing this clears the cache but raises no property change notification.
                if (this.shouldColorizeImage != value)
                {
                    this.shouldColorizeImage = value;

                    this.ClearCachedImages();
                }
            }
        }

        /// <summary>
        /// The colorized arrow is built lazily from imageTop and shared by all four sides, each of
        /// which rotates its own clone. If imageTop is null this returns null, and every resolved
        /// side is then null while colorizing is on.
        /// </summary>
        private Image ColorizedDownArrowImage 
        {
            get
            {
                if (this.colorizedDownArrowImage == null)
                    this.colorizedDownArrowImage = ColorizeImage(this.imageTop, this.brushColor);

                return this.colorizedDownArrowImage;
            }
        }

        private bool IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide side)
        {
            switch (side)
            {
                case DragDropIndicatorManager.DropIndicatorSide.Bottom:
                    return this.imageBottom != null;
                case DragDropIndicatorManager.DropIndicatorSide.Left:
                    return this.imageLeft != null;
                case DragDropIndicatorManager.DropIndicatorSide.Right:
                    return this.imageRight != null;
                case DragDropIndicatorManager.DropIndicatorSide.Top:
                    return this.imageTop != null;
            }
            // Any side value outside the four handled here is reported as having no image.
            return false;
        }

        private Image ResolveDropIndicatorImage(DragDropIndicatorManager.DropIndicatorSide side)
        {
            switch (side)
            {
                case DragDropIndicatorManager.DropIndicatorSide.Bottom:
                    // The order of checks sets the priority. Colorizing comes first and overrides
                    // even an explicitly set image for this side. Next comes this side's own
                    // image, then the opposite side, then the two neighbouring sides. Each
                    // fallback is rotated or flipped so that it points the way this side needs.
                    if (this.shouldColorizeImage)
                        return RotateImage(this.ColorizedDownArrowImage, RotateFlipType.Rotate180FlipX);
                    else if (this.imageBottom != null)
                        return RotateImage(this.imageBottom, RotateFlipType.RotateNoneFlipNone);
                    else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Top))
                        return RotateImage(this.imageTop, RotateFlipType.Rotate180FlipX);
                    else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Right))
                        return RotateImage(this.imageRight, RotateFlipType.Rotate90FlipNone);
                    else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Left))
                        return RotateImage(this.imageLeft, RotateFlipType.Rotate270FlipX);
                    break;
                case DragDropIndicatorManager.DropIndicatorSide.Left:
                    if (this.shouldColorizeImage)
                        return RotateImage(this.ColorizedDownArrowImage, RotateFlipType.Rotate270FlipNone);
                    else if (this.imageLeft != null)
                        return RotateImage(this.imageLeft, RotateFlipType.RotateNoneFlipNone);
                    else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Right))
                        return RotateImage(this.imageRight, RotateFlipType.RotateNoneFlipX);
                    else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Top))
                        return RotateImage(this.imageTop, RotateFlipType.Rotate270FlipNone);
                    else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Bottom))
                        return RotateImage(this.imageBottom, RotateFlipType.Rotate270FlipX);
                    break;
                case DragDropIndicatorManager.DropIndicatorSide.Right:
                    if (this.shouldColorizeImage)
                        return RotateImage(this.ColorizedDownArrowImage, RotateFlipType.Rotate270FlipX);
                    else if (this.imageRight != null)
                        return RotateImage(this.imageRight, RotateFlipType.RotateNoneFlipNone);
                    else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Left))
                        return RotateImage(this.imageLeft, RotateFlipType.RotateNoneFlipX);
                    else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Bottom))
                        return RotateImage(this.imageBottom, RotateFlipType.Rotate270FlipNone);
                    else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Top))
                        return RotateImage(this.imageTop, RotateFlipType.Rotate270FlipX);
                    break;
                case DragDropIndicatorManager.DropIndicatorSide.Top:
                    if (this.shouldColorizeImage)
                        return RotateImage(this.ColorizedDownArrowImage, RotateFlipType.RotateNoneFlipNone);
                    else if (this.imageTop != null)
                        return RotateImage(this.imageTop, RotateFlipType.RotateNoneFlipNone);
                    else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Bottom))
                        return RotateImage(this.imageBottom, RotateFlipType.Rotate180FlipX);
                    else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Left))
                        return RotateImage(this.imageLeft, RotateFlipType.Rotate90FlipNone);
                    else if (this.IsDropIndicatorImageSet(DragDropIndicatorManager.DropIndicatorSide.Right))
                        return RotateImage(this.imageRight, RotateFlipType.Rotate270FlipX);
                    break;
            }
            // This is reached when no image can be found for the side, or when the side is not one
            // of the four handled above.
            return null;
        }

        private static Image RotateImage(Image originalImage, RotateFlipType rotateType)
        {
            if (originalImage == null)
                return null;

            // RotateFlip changes the image in place, so the work is done on a clone. Each cached
            // image is therefore a separate copy that ClearCachedImages can dispose without
            // touching the images set by the caller. This is also why the RotateNoneFlipNone case
            // still clones.
            Image cloneImage = (Image)originalImage.Clone();
            cloneImage.RotateFlip(rotateType);
            return cloneImage;
        }

        private static Image ColorizeImage(Image originalImage, Color color)
        {
            if (originalImage == null)
                return null;

            // Make a new Bitmap.
            Bitmap	bmp = new Bitmap( originalImage );

            // Get a graphics object.
            using ( Graphics gr = Graphics.FromImage( bmp ) )
            {
                // Make the ImageAttributes object and set the remap table.
                using ( ImageAttributes attributes = new ImageAttributes( ) )
                {
                    ColorMap[] colorMap = new ColorMap[1];
                    colorMap[0] = new ColorMap( );
                    // The pixel at the centre of the image decides which colour gets replaced. For
                    // a 16x16 image that is pixel (8,8); for a 15x15 image integer division gives
                    // (7,7). Only pixels exactly that colour are remapped. All other pixels keep
                    // their original colour.
                    colorMap[0].OldColor = bmp.GetPixel(bmp.Width / 2, bmp.Height  / 2);
                    colorMap[0].NewColor = color;
                    attributes.SetRemapTable(colorMap);

                    // Draw the image onto the image.
                    Rectangle dest_rect = new Rectangle(0, 0, originalImage.Width, originalImage.Height);
                    // The original image is drawn over its own copy through the remap table.
                    // Pixels with the sampled colour come out as the new colour, and the rest are
                    // redrawn unchanged.
                    gr.DrawImage(originalImage, dest_rect, 0, 0, originalImage.Width, originalImage.Height, GraphicsUnit.Pixel, attributes);
                }
            }

            return bmp;
        }

        #region Visual Studio Designer Serialization Methods

        /// <summary>
		/// Returns true if any properties were changed otherwise false.
		/// </summary>
		/// <returns>True if any properties needs to be serialized, false otherwise</returns>
		public bool ShouldSerialize()
		{
            // Color.Empty is not equal to a named or ARGB colour with the same components. Any
            // colour set explicitly therefore counts as changed.
            return this.IsAnyDropIndicatorImageSet || ! this.Color.Equals(DEFAULT_COLOR);
		}

        /// <summary>
        /// Resets the <see cref="DragDropIndicatorSettings"/> to its default values.
        /// </summary>
        public void Reset()
        {
            // Each setter clears the cache and notifies on its own. Because the chained assignment
            // runs right to left, ImageRight is set first and ImageTop last.
            this.ImageTop = this.ImageBottom = this.ImageLeft = this.ImageRight = null;
            this.Color = DEFAULT_COLOR;
        }
		
		/// <summary>
		/// Determines whether the ImageBottom property should be persisted
		/// </summary>
		public bool ShouldSerializeImageBottom()
		{
			return this.ImageBottom != null;
		}

		/// <summary>
		/// Resets the ImageBottom property
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageBottom()
		{
			this.ImageBottom = null;
		}

		/// <summary>
		/// Determines whether the ImageLeft property should be persisted
		/// </summary>
		public bool ShouldSerializeImageLeft()
		{
			return this.ImageLeft != null;
		}

		/// <summary>
		/// Resets the ImageLeft property
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageLeft()
		{
			this.ImageLeft = null;
		}

		/// <summary>
		/// Determines whether the ImageRight property should be persisted
		/// </summary>
		public bool ShouldSerializeImageRight()
		{
			return this.ImageRight != null;
		}

		/// <summary>
		/// Resets the ImageRight property
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageRight()
		{
			this.ImageRight = null;
		}

		/// <summary>
		/// Determines whether the ImageTop property should be persisted
		/// </summary>
		public bool ShouldSerializeImageTop()
		{
			return this.ImageTop != null;
		}

		/// <summary>
		/// Resets the ImageTop property
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageTop()
		{
			this.ImageTop = null;
		}

        /// <summary>
        /// Determines whether the Color property should be persisted
        /// </summary>
        public bool ShouldSerializeColor()
        {
            return this.Color != DEFAULT_COLOR;
        }

        /// <summary>
        /// Resets the Color property
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColor()
        {
            this.Color = DEFAULT_COLOR;
        }

        #endregion //Visual Studio Designer Serialization Methods

        /// <summary>
        /// Only the values of the side enum are visited, not the dictionary itself, so removing
        /// entries during the loop is allowed. Each entry is removed before it is disposed, so no
        /// disposed image is ever left in the cache.
        /// </summary>
        private void ClearCachedImages()
        {
            // Clean the images from the cache
            foreach (DragDropIndicatorManager.DropIndicatorSide side in Enum.GetValues(typeof(DragDropIndicatorManager.DropIndicatorSide)))
            {
                if (this.dropIndicatorImageCache.ContainsKey(side))
                {
                    Image cachedImage = this.dropIndicatorImageCache[side];
                    this.dropIndicatorImageCache.Remove(side);
                    if (cachedImage != null)
                        cachedImage.Dispose();
                }
            }

            // The colorized source is disposed as well, because it depends on imageTop and
            // brushColor. Any of their setters can make it out of date.
            if (this.colorizedDownArrowImage != null)
            {
                this.colorizedDownArrowImage.Dispose();
                this.colorizedDownArrowImage = null;
            }
        }

        /// <summary>
        /// Returns a clone of the <see cref="DragDropIndicatorSettings"/> instance.
        /// </summary>
        public DragDropIndicatorSettings Clone()
        {
            // The source images are cloned, so the copy and the original each own separate images
            // and disposing one leaves the other intact. The five-argument constructor leaves
            // colorizing off, so it is copied separately below.
            DragDropIndicatorSettings clone = new DragDropIndicatorSettings(
                this.imageBottom != null ? (Image) this.imageBottom.Clone() : null,
                this.imageLeft != null ? (Image) this.imageLeft.Clone() : null,
                this.imageRight != null ? (Image) this.imageRight.Clone() : null,
                this.imageTop != null ? (Image) this.imageTop.Clone() : null,
                this.brushColor);

            // The new instance's cache is still empty at this point, so the clear triggered by
            // this setter has nothing to dispose.
            clone.ShouldColorizeImage = this.ShouldColorizeImage;
            return clone;
        }
        
        /// <summary>
        /// Releases all resources used by the component.
        /// </summary>
        public override void Dispose()
        {
            // Only the derived images owned by this instance are disposed. The images assigned
            // through the properties are left to their owner.
            this.ClearCachedImages();
            base.Dispose();
        }

        #region ISerializable Members

        /// <summary>
        /// Serializes the object.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only values that differ from the defaults are written. The deserializing constructor
            // relies on Reset to supply the defaults for any entries that are missing.
            if ( this.ShouldSerializeImageBottom() )
            {					
                Shared.Serialization.Utils.SerializeProperty( info, "ImageBottom", this.imageBottom );
            }

            if ( this.ShouldSerializeImageLeft() )
            {					
                Shared.Serialization.Utils.SerializeProperty( info, "ImageLeft", this.imageLeft );
            }

            if ( this.ShouldSerializeImageRight() )
            {					
                Shared.Serialization.Utils.SerializeProperty( info, "ImageRight", this.imageRight );
            }

            if ( this.ShouldSerializeImageTop() )
            {					
                Shared.Serialization.Utils.SerializeProperty( info, "ImageTop", this.imageTop );
            }

            if ( this.ShouldSerializeColor() )
            {					
                Shared.Serialization.Utils.SerializeProperty( info, "BrushColor", this.brushColor );
            }

        }		

        #endregion
    } //DragDropIndicatorSettings
}
