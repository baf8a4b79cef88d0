using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents the base image <see cref="UIElement"/> used to draw the images in the UltraDesktopAlert
	/// </summary>
    public class DesktopAlertImageUIElementBase : ImageUIElement
    {
        #region Private Members

        private Size imageSize = Size.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="DesktopAlertImageUIElementBase"/>
        /// </summary>
        /// <param name="parentElement">An <see cref="UIElement"/> representing the parent of this element.</param>
		/// <param name="image">An <see cref="Image"/> instance.</param>
		/// <param name="imageSize">The size to which the image needs to be scaled.</param>
        public DesktopAlertImageUIElementBase(UIElement parentElement, Image image, Size imageSize)
            : base(parentElement, image)
        {
            this.Initialize(image, imageSize);
        }

        #endregion

        #region Non-Public Public Properties

        internal UltraDesktopAlertWindow DesktopAlertControl
        {
            get
            {
                return this.Control as UltraDesktopAlertWindow;
            }
        }

        public UltraDesktopAlert DesktopAlert
        {
            get
            {
                UltraDesktopAlertWindow window = this.DesktopAlertControl;

                return null != window ? window.DesktopAlert : null;
            }
        }

		/// <summary>
		/// Returns the <see cref="UltraDesktopAlertWindowInfo"/> of the window that owns this element.
		/// </summary>
        public UltraDesktopAlertWindowInfo WindowInfo
        {
            get
            {
                UltraDesktopAlertWindow UltraDesktopAlertWindow = this.DesktopAlertControl;

                return null != UltraDesktopAlertWindow ? UltraDesktopAlertWindow.WindowInfo : null;
            }
        }

        #endregion Non-Public Public Properties

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of <see cref="DesktopAlertImageUIElementBase"/>
        /// </summary>
        /// <param name="image">An <see cref="Image"/> instance.</param>
        /// <param name="imageSize">The size to which the image needs to be scaled.</param>
        public virtual void Initialize(Image image, Size imageSize)
        {
            Size tmpImageSize = Size.Empty;
            try
            {
                // Reading Size can throw for an image in an invalid state; such an image is then
                // treated as empty.
                tmpImageSize = null != image ? image.Size : Size.Empty;
            }
            catch
            {
            }

            // If the image is invalid then dont try to draw it at all.
            if (tmpImageSize.IsEmpty)
            {
                // An image that cannot report a size is dropped and the requested size cleared, so
                // nothing is drawn or scaled.
                image = null;
                imageSize = Size.Empty;
            }

            base.InitImageElement(image);
            this.imageSize = imageSize;

            // With no image the actual size equals the requested one, so scale below ends up
            // false.
            Size actualImageSize = null != image ? image.Size : imageSize;

            // Scale the image only if its actual size differs from the requested size.
            bool scale = actualImageSize.Width != this.imageSize.Width || actualImageSize.Height != this.imageSize.Height;

            base.Scaled = scale;
            // Color maps are cleared on each Initialize so a reused element does not keep earlier
            // mappings.
            base.ColorMaps = null;
        }

        #endregion Public Methods
        
    }
}
