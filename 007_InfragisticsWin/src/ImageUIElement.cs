using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;


using System.Diagnostics.CodeAnalysis;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// Provides the base implementation for image based user interface elements.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Don't care")]
    public abstract class ImageUIElementBase : UIElement
    {
        private Color borderShadowColor = Color.FromArgb(0, 0, 0);

        private byte borderShadowDepth = 6;
        private byte borderShadowStartAlpha = 128;
        private byte borderShadowEndAlpha;

        private bool centerImage;
        private bool drawBorderShadow;

        private bool maintainAspectRatio;

        private ColorMap[] colorMaps;

        private bool renderGrayScaleDisabledImages = true;

        private bool scaled;
        private bool shadowed;
        private bool reserveShadowSpace;

        /// <summary>
        /// Initializes a new <see cref="ImageUIElementBase"/> instance.
        /// </summary>
        /// <param name="parent"><see cref="UIElement"/> that contains the image element.</param>
        protected ImageUIElementBase( UIElement parent ) : base(parent) 
        {
            if ( parent == null )
                throw new ArgumentNullException();
        }

        #region Image

        /// <summary>
        /// Gets or sets the image of the element.
        /// </summary>
        public abstract Image Image
        {
            get;
            set;
        }

        #endregion // Image

        #region AdjustImageDisplayRect

        /// <summary>
        /// Allows the subclass to modify the display rect of the image before it is actually drawn. The default implementation does nothing.
        /// </summary>
        /// <param name="displayRect">The rect that will be used to draw the image</param>
        protected virtual void AdjustImageDisplayRect(ref System.Drawing.Rectangle displayRect) {}

        #endregion // AdjustImageDisplayRect

        #region DrawBackColor

        /// <summary>
        /// We need to not draw the background since it will cover any thing already drawn.
        /// </summary>
        /// <param name="drawParams">An <see cref="UIElementDrawParams"/> structure that contains drawing parameters.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams) { }

        #endregion // DrawBackColor

        #region DrawImageBackground

        /// <summary>
        /// We need to not draw the background since it will cover any thing already drawn.
        /// </summary>
        /// <param name="drawParams">An <see cref="UIElementDrawParams"/> structure that contains drawing parameters.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams) {}

        #endregion // DrawImageBackground

        #region ClipSelf

        /// <summary>
        /// Returns true we since we must clip to avoid drawing outside our rect.
        /// </summary>
        protected override bool ClipSelf
        {
            // Set ClipSelf to true always otherwise images that are 
            // different sizes than the elements can flood outside 
            // of the element rectangle
            //
            get
            {
                return true;
            }
        }

        #endregion // ClipSelf
        
        #region CenterImage

        /// <summary>
        /// Indicated whether the image will be center in its render area.
        /// </summary>
        public virtual bool CenterImage
        {
            get
            {
                return this.centerImage;
            }

            set
            {
                this.centerImage = value;
            }
        }

        #endregion // CenterImage

        #region BorderShadowColor

        /// <summary>
        /// Indicates the color to be used in drawing a border shadow if <see cref="DrawBorderShadow"/> is set to true.
        /// </summary>
        public Color BorderShadowColor
        {
            get
            {
                return this.borderShadowColor;
            }

            set
            {
                this.borderShadowColor = value;
            }
        }

        #endregion // BorderShadowColor

        #region BorderShadowDepth

        /// <summary>
        /// Indicates the depth of the border shadow in pixels if <see cref="DrawBorderShadow"/> is set to true. The default value is 6.
        /// </summary>
        public byte BorderShadowDepth
        {
            get
            {
                return this.borderShadowDepth;
            }

            set
            {
                this.borderShadowDepth = value;
            }
        }

        #endregion // BorderShadowDepth

        #region DrawBorderShadow

        /// <summary>
        /// Indicates whether to draw a border shadow around the image.
        /// </summary>
        public bool DrawBorderShadow
        {
            get
            {
                return this.drawBorderShadow;
            }

            set
            {
                this.drawBorderShadow = value;
            }
        }

        #endregion // DrawBorderShadow

        #region MaintainAspectRatio

        /// <summary>
        /// Indicates whether the image should maintain its aspect ratio when scaled.
        /// </summary>
        public bool MaintainAspectRatio
        {
            get
            {
                return this.maintainAspectRatio;
            }

            set
            {
                this.maintainAspectRatio = value;
            }
        }

        #endregion // MaintainAspectRatio

        #region Scaled

        /// <summary>
        /// Determines whether the image will be stretched to fill its render area.
        /// </summary>
        /// <remarks>
        /// <para class="body">Use this property if the image must always fill the element's render area even if the image will be distorted in the process.
        /// Use the <see cref="MaintainAspectRatio"/> property to specify whether scaling should preserve the image's aspect ratio.</para>
        /// </remarks>
        /// <seealso cref="MaintainAspectRatio"/>
        public bool Scaled
        {
            get
            {
                return this.scaled;
            }

            set
            {
                this.scaled = value;
            }
        }

        #endregion // Scaled

        #region DrawImage

        /// <summary>
        /// Draw the image.
        /// </summary>
        /// <param name="drawParams">An <see cref="UIElementDrawParams"/> structure that contains drawing parameters.</param>
        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            // An element without an image draws nothing, so borders and background stay as the
            // parent left them.
            Image image = this.Image;

            if ( image == null )
                return;

            Rectangle renderRect = this.RectInsideBorders;
            Rectangle imageRect  = this.ImageRect;

            // An image whose size cannot be read yields an empty rect; the element is unhooked
            // from animation so no further frame updates are requested for it.
            if (imageRect.IsEmpty)
            {
                AnimatedImageManager.UnhookImageIfNecessary(image, this);
                return;
            }

            AnimatedImageManager.AnimateImage(image, this);

            // Centering only applies unscaled; a scaled image fills the whole area, so shifting
            // the origin would misplace it.
            if ( this.CenterImage && !this.Scaled )
                this.CenterRenderRect( ref renderRect, imageRect );

            // With shadow space reserved, the rect is shrunk by one pixel on every side so the
            // shadow, which inflates it back by one, stays inside the element.
            if (!this.ReserveShadowSpace)
            {
                // The subclass hook only runs when the unscaled image is strictly smaller than the
                // area in both directions, e.g. a 16x16 image in a 20x20 area.
                if ( this.RenderingAreaIsLargerThanImage(renderRect, imageRect ) )
                    this.AdjustImageDisplayRect( ref renderRect );
            }
            else
            {
                renderRect.Inflate(-1, -1);
            }
            
            ImageAttributes imageAttributes = this.GetImageAttributes( ref drawParams );

            Image disabledImage = null;

            bool bEnabled = this.Enabled;

            // The disabled gray image takes precedence over the shadow; a disabled shadowed
            // element is drawn gray without a shadow.
            if ( !bEnabled && this.renderGrayScaleDisabledImages)
            {
                disabledImage = DrawUtility.CreateDisabledImage( image,
                                                drawParams.AppearanceData.GetBackColor(bEnabled),
                                                imageAttributes );
            }
            else if (this.Shadowed)
            {
                disabledImage = DrawUtility.CreateShadowImage( image,
                    drawParams.AppearanceData.GetBackColor(bEnabled),
                    imageAttributes );

                // The shadow image is drawn one pixel larger on each side, undoing the reserved
                // inset above.
                renderRect.Inflate(1, 1);
            }

            // Exactly one of the original or the generated image is drawn; the generated one is
            // owned here and disposed after drawing.
            Image renderImage = disabledImage != null ? disabledImage : image;

            // shrink the render area if image can accomodate the border shadow
            if ( this.drawBorderShadow )
            {
                renderRect.Width -= this.borderShadowDepth;
                renderRect.Height -= this.borderShadowDepth;
            }

            drawParams.DrawImage( renderImage, renderRect, this.Scaled, imageAttributes,
                this.maintainAspectRatio,
                this.drawBorderShadow, this.borderShadowColor, this.borderShadowStartAlpha,
                this.borderShadowEndAlpha, this.borderShadowDepth );

            // The original image is never disposed here because it belongs to the caller or
            // provider.
            if (disabledImage != null )
                disabledImage.Dispose();
        }

        /// <summary>
        /// Repeats the same centering that DrawImage applies so callers see the rect that would
        /// actually be used.
        /// </summary>
        internal bool IsRenderingAreaLargerThanImage
        {
            get
            {
                if ( this.Scaled )
                    return false;

                Rectangle imageRect  = this.ImageRect;
                Rectangle renderRect = this.RectInsideBorders;

                if ( this.CenterImage && !this.Scaled )
                    this.CenterRenderRect( ref renderRect, imageRect );

                return this.RenderingAreaIsLargerThanImage(renderRect, imageRect );
            }
        }

        private bool RenderingAreaIsLargerThanImage( Rectangle renderRect, Rectangle imageRect )
        {
            if ( this.Scaled )
                return false;

            return imageRect.Width < renderRect.Width && imageRect.Height < renderRect.Height;
        }

        /// <summary>
        /// Offsets half the spare space in each axis, e.g. a 16 wide image in a 30 wide rect moves
        /// right by 7, then trims to the image size.
        /// </summary>
        private void CenterRenderRect( ref Rectangle renderRect, Rectangle imageRect )
        {
            if ( imageRect.Width < renderRect.Width )
                renderRect.X += (renderRect.Width - imageRect.Width) / 2;

            if ( imageRect.Height < renderRect.Height )
                renderRect.Y += (renderRect.Height - imageRect.Height) / 2;

            // The size is set even when the image is larger, so an oversized image keeps its
            // top-left at the rect origin.
            renderRect.Size = imageRect.Size;

            // make sure image does not stick outside of our borders
            renderRect.Intersect( this.RectInsideBorders );
        }
        #endregion // DrawImage

        #region ImageRect

        /// <summary>
        /// Get the Bounding rect of the image. The rect begins at <see cref="System.Drawing.Point.Empty"/>
        /// with a size that is equal to the size of the image.
        /// </summary>
        public Rectangle ImageRect
        {
            get
            {
                Image image = this.Image;

                if ( image == null )
                    return System.Drawing.Rectangle.Empty;

                // Reading the size of a disposed or invalid image throws; such an image is treated
                // as having no size instead of failing the paint.
                try
                {
                    return new Rectangle( 0, 0, image.Width, image.Height );
                }
                catch
                {
                    return System.Drawing.Rectangle.Empty;
                }
            }
        }

        #endregion // ImageRect
        
        #region GetImageAttributes

        /// <summary>
        /// Gets the <see cref="ImageAttributes"/> that will be used in drawing the image.
        /// </summary>
        /// <param name="drawParams">An <see cref="UIElementDrawParams"/> structure that contains drawing parameters.</param>
        protected internal virtual ImageAttributes GetImageAttributes( ref UIElementDrawParams drawParams ) 
        {
            return ImageUIElementBase.GetImageAttributes( this.colorMaps );
        }

        /// <summary>
        /// Gets the image attributes.
        /// </summary>
        /// <param name="colorMaps">Array of <see cref="ColorMap"/> to use for remaping in the image.</param>
        protected static ImageAttributes GetImageAttributes(ColorMap[] colorMaps)
        {
            // A fresh attributes object is returned on every call, so the caller owns it.
            ImageAttributes imgAttributes = new ImageAttributes();

            // Clearing the color key means no color is treated as transparent unless a remap table
            // maps it.
            imgAttributes.ClearColorKey();

            // now re-map the colors if necessary
            //
            if (colorMaps != null)
                imgAttributes.SetRemapTable(colorMaps);

            return imgAttributes;

        }

        #endregion // GetImageAttributes

        #region ColorMaps

        /// <summary>
        /// Gets or sets the ColorMaps[] that are used when rendering the image.
        /// </summary>
        public ColorMap[] ColorMaps
        {
            get
            {
                return this.colorMaps;
            }
            set
            {
                this.colorMaps = value;
                // Invalidating during a paint would request another paint from within the current
                // one.
                if (!this.IsDrawing)
                    this.Invalidate();
            }
        }

        #endregion // ColorMaps

		#region Shadowed

        /// <summary>
        /// Gets/Sets whether this element is shadowed.
        /// </summary>
        public bool Shadowed
        {
            get
            {
                return this.shadowed;
            }

            set
            {
                // Repaints only on a real change, and not while the parent is drawing.
                if (this.shadowed != value)
                {
                    this.shadowed = value;

                    if (!this.Parent.IsDrawing)
                        this.Invalidate();
                }
            }
        }

        #endregion // Shadowed

        #region ReserveShadowSpace

        /// <summary>
        /// When true, reserves space for the shadow effect of the image.
        /// </summary>
        public bool ReserveShadowSpace
        {
            get
            {
                return this.reserveShadowSpace;
            }

            set
            {
                if (value != this.reserveShadowSpace)
                {
                    this.reserveShadowSpace = value;

                    if (!this.Parent.IsDrawing)
                        this.Invalidate();
                }
            }
        }

        #endregion // ReserveShadowSpace

        #region RenderGrayScaleDisabledImages
        // Added overridable implementation to allow subclasses
        // to determine whether to call CreateDisabledImage
        //
        /// <summary>
        /// Determines whether a gray scale image of the image will be rendered if the element is disabled.
        /// </summary>
        protected virtual bool CanRenderDisabled
        {
            get 
            { 
                return true; 
            }
        }
        internal bool RenderGrayScaleDisabledImages
        {
            get
            {
                return this.renderGrayScaleDisabledImages;
            }
            set
            {
                this.renderGrayScaleDisabledImages = value;
            }
        }
        #endregion // RenderGrayScaleDisabledImages

        /// <summary>
        /// The accessible object used by Microsoft UI Automation.
        /// </summary>
        public class ImageElementAccessibleObject : UIElementAccessibleObject
        {
            /// <summary>
            /// Initializes a new instance of the ImageElementAccessibleObject class.
            /// </summary>
            /// <param name="element">The element with which this object is associated.</param>
            /// <param name="defaultName">The name of the accessible object.</param>
            /// <param name="defaultDescription">The description of the accessible object.</param>
            public ImageElementAccessibleObject(ImageUIElementBase element, string defaultName, string defaultDescription) : base(element, defaultName, null)
            {
            }

            /// <summary>
            /// Initializes a new instance of the ImageElementAccessibleObject class.
            /// </summary>
            /// <param name="element">The element with which this object is associated.</param>
            /// <param name="defaultName">The name of the accessible object.</param>
            public ImageElementAccessibleObject(ImageUIElementBase element, string defaultName) : this(element, defaultName, null)
            {
            }

            /// <summary>
            /// Initializes a new instance of the ImageElementAccessibleObject class.
            /// </summary>
            /// <param name="element">The element with which this object is associated.</param>
            public ImageElementAccessibleObject(ImageUIElementBase element) : this(element, null, null)
            {
            }

            /// <summary>
            /// Returns the role for the image element as AccessibleRole.Graphic.
            /// </summary>
            public override System.Windows.Forms.AccessibleRole Role
            {
                get { return System.Windows.Forms.AccessibleRole.Graphic; }
            }
        }
    }

    /// <summary>
    /// A <see cref="ImageUIElementBase"/> derived element that uses a specified image.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Don't care")]
    public class ImageUIElement : ImageUIElementBase
    {
        #region Private Vars

        private Image image;

        private UIElementBorderStyle borderStyle;
        private System.Windows.Forms.Border3DSide borderSides;

        #endregion Private Vars
		
        #region Constructor
        /// <summary>
        /// Initializes a new <see cref="ImageUIElement"/>.
        /// </summary>
        /// <param name="parent"><see cref="UIElement"/> that contains the image element.</param> 
        /// <param name="image">The image for this element.</param>
        public ImageUIElement( UIElement parent, System.Drawing.Image image ) : base( parent )
        {
            this.InitImageElement( image );
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Protected routine used for initializing/resetting the
        /// Image element.
        /// </summary>
        /// <param name="image">The image for this element.</param>
        protected void InitImageElement( Image image )
        {
            this.image = image;

            // properties
            this.borderStyle = UIElementBorderStyle.None;
            this.borderSides = System.Windows.Forms.Border3DSide.All;
        }

        #endregion // Methods

        #region Image

        /// <summary>
        /// Gets or sets image of the element.
        /// </summary>
        public override Image Image
        {
            get
            {
                return this.image;
            }

            set
            {
                this.image = value;

                if (!this.Parent.IsDrawing)
                    this.Invalidate();
            }
        }
        #endregion Image

        #region BorderStyle

        /// <summary>
        /// Indicates the border style of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.borderStyle;
            }

            set
            {
                // Rejects numeric casts that are not defined members of the enum.
                if ( false == System.Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					throw new System.ArgumentException();

                this.borderStyle = value;
            }
        }

        #endregion BorderStyle

        #region BorderSides

        /// <summary>
        /// Gets or sets border sides of this border element.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get
            {
                return this.borderSides;
            }

            set
            {
                this.borderSides = value;
            }
        }

        #endregion BorderSides
    }

    /// <summary>
    /// A <see cref="UIElement"/> derived class which draws an image provided by another ui element.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Don't care")]
    public class DependentImageUIElement : ImageUIElementBase
    {
        private IUIElementImageProvider provider;

        /// <summary>
        /// Initializes a new <see cref="DependentImageUIElement"/>.
        /// </summary>
        /// <param name="parent"><see cref="UIElement"/> that contains the image element.</param>
        /// <param name="provider">The provider of the image element image and appearance.</param>
        public DependentImageUIElement(UIElement parent, IUIElementImageProvider provider)
            : base(parent)
        {
            if (provider == null)
                throw new ArgumentNullException();

            this.provider = provider;
        }

        /// <summary>
        /// Gets the element's image provider.
        /// </summary>
        public IUIElementImageProvider Provider
        {
            get
            {
                return this.provider;
            }
        }

        /// <summary>
        /// Called to initialize the element's <see cref="AppearanceData"/> object.
        /// </summary>
        /// <param name="appearance">The element's fully resolved <see cref="AppearanceData"/>.</param>
        /// <param name="requestedProps">Specifies the properties that need to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.provider != null)
                provider.InitElementAppearance(this, ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Gets the image for this element.
        /// </summary>
        public override Image Image
        {
            get
            {
                if (this.provider != null)
                    return provider.GetImage(this);

                return null;
            }

            // The image always comes from the provider, so it cannot be set on this element.
            set
            {
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Allows the subclass to modify the display rect of the image before it is actually drawn. The default implementation does nothing.
        /// </summary>
        /// <param name="displayRect">The rect that will be used to draw the image</param>
        protected override void AdjustImageDisplayRect(ref System.Drawing.Rectangle displayRect)
        {
            if (this.provider != null)
                provider.AdjustImageDisplayRect(this, ref displayRect);
        }
        
        /// <summary>
        /// Indicates the border style of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                if (this.provider != null)
                    return provider.GetBorderStyle(this);

                return UIElementBorderStyle.None;
            }
        }

        /// <summary>
        /// Indicates the border sides of the element.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get
            {
                if (this.provider != null)
                    return provider.GetBorderSides(this);

                // Zero is the empty combination of sides, so no side gets a border.
                return 0;
            }
        }
    }
}
