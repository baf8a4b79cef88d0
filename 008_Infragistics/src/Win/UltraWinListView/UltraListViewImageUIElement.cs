using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Displays a image in an UltraListView.
	/// </summary>
    /// <seealso cref="UltraListView"/>
    public class UltraListViewImageUIElement : ImageUIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraListViewImageUIElement"/> class.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="image"></param>
        /// <param name="scale"></param>
        public UltraListViewImageUIElement(UIElement parent, Image image, bool scale)
            : base(parent, image)
        {
            // Both the constructor and reuse go through Initialize, so a recycled element behaves
            // like a new one.
            this.Initialize(image, scale);
        } 
        #endregion //Constructor

        #region Initialize
        /// <summary>
        /// Initializes the element.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="scale"></param>
        public void Initialize(Image image, bool scale)
        {
            base.InitImageElement(image);

            if (scale)
                this.Scaled = true;
            else
                this.Scaled = false;

            UltraListView listView = this.Control as UltraListView;

            if (listView != null)
            {
                Color transparentColor = listView.ImageTransparentColorResolved;

                // Transparent means no colour mapping. Any other colour is mapped so that it shows
                // as transparent in the image.
                if (transparentColor != Color.Transparent)
                    UltraListViewItemAppearanceManager.MapImageTransparentColor(this, transparentColor);
            }
        } 
        #endregion //Initialize

        #region SelectableItem
        /// <summary>
        /// Returns an object associated with the element that supports
        /// selection or null if one isn't.
        /// </summary>
        public override Infragistics.Shared.ISelectableItem SelectableItem
        {
            get
            {
                // Clicking the picture selects the item that owns it. Outside an item element,
                // this returns null.
                UltraListViewItemUIElement pesi = this.GetAncestor(typeof(UltraListViewItemUIElement)) as UltraListViewItemUIElement;

                if (pesi == null)
                    return null;

                return pesi.Item;
            }
        }

        #endregion //SelectableItem	

        #region InitAppearance
        /// <summary>
        /// Initializes the appearance used to draw the element.
        /// </summary>
        /// <param name="appearance">AppearanceData passed by reference to which property settings are applied based on their flag settings.</param>
        /// <param name="requestedProps">Bit flags representing properties which should be resolved. May be updated to indicate which properties were not resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // don't use the control's appearance
        }
        #endregion //InitAppearance	
    }
}
