using System.Text;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Implements the user interface of the column chooser button in a band header.
    /// </summary>
    public class ColumnChooserButtonUIElement : ImageAndTextButtonUIElement
    {
        /// <summary>
        /// Default size of the band-header button.
        /// </summary>
        internal const int DEFAULT_COLUMN_CHOOSER_BUTTON_SIZE = 18;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnChooserButtonUIElement"/> class.
        /// </summary>
        /// <param name="parent">The controlling UIElement of the object</param>
        public ColumnChooserButtonUIElement(UIElement parent) : base(parent)
        {
            this.ElementClick += new UIElementEventHandler(ButtonClicked);
        }

        /// <summary>
        /// Updates the appearance data structure to reflect the appearance preferences for the element.
        /// </summary>
        /// <param name="appData">The AppearanceData structure to update</param>
        /// <param name="flags">The property flags that the element will be rendered with</param>
        protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            UltraGridBand band = this.Band;
            if (null != band)
            {
                // we want the header appearance
                band.ResolveRowSelectorHeaderAppearance(ref appData, ref flags, false, false);
                base.InitAppearance(ref appData, ref flags);

                // A default image from resources is used only when no image was resolved, meaning
                // the Image flag is still set. XOR clears the flag because it is known to be set.
                if (AppearancePropFlags.Image == (flags & AppearancePropFlags.Image))
                {
                    appData.Image = band.Layout.ColumnChooserButtonImageFromResource;
                    flags ^= AppearancePropFlags.Image;
                }
                GridUtils.ResolveAlignments(ref appData, ref flags,
                    HAlign.Center, VAlign.Middle,
                    HAlign.Center, VAlign.Middle);
            }
        }

        /// <summary>
        /// Returns the associated band
        /// </summary>	
        public UltraGridBand Band
        {
            get { return (UltraGridBand)this.GetContext(typeof(UltraGridBand), true); }
        }

        /// <summary>
        /// Positions the child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Assumes the element has a band context; a null band would throw here.
            UltraGridBand band = this.Band;

            base.UseTextPlacement = false;

            this.Style = band.GetButtonStyleResolved(StyleUtils.Role.ColumnChooserButton, StyleUtils.CachedProperty.ButtonStyleColumnChooserButton);

            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.Image;
            this.InitAppearance(ref appData, ref flags);

            base.Image = appData.GetImage(band.Layout.Grid.ImageList);
            // The image is scaled only when the grid zoom is not exactly 1.
            base.ScaleImage = band.Layout.Grid.ZoomFactor == 1.0f ? ScaleImage.No : ScaleImage.Yes;

            base.PositionChildElements();

            // Set the tool tip
            string toolTip = SR.GetString("ColumnChooserButtonToolTip");

            this.ToolTipItem = GridUtils.CreateToolTipItem(toolTip, this.ToolTipItem);
        }

        /// <summary>
        /// Handles the Click event of the column chooser button in a band header
        /// </summary>
        /// <param name="sender">The sending object</param>
        /// <param name="e">UIElementEventArgs instance</param>
        private void ButtonClicked(object sender, UIElementEventArgs e)
        {
            UltraGridBand band = this.Band;
            UltraGridBase grid = band != null ? band.Layout.Grid : null;

            if (grid != null)
                grid.ShowColumnChooser(band, true);
        }

        /// <summary>
        /// Releases all unmanaged resources used by this object.
        /// </summary>
        protected override void OnDispose()
        {
            // Unhooks the handler added in the constructor.
            base.ElementClick -= new UIElementEventHandler(this.ButtonClicked);
        }

        /// <summary>
        /// Returns the UIRole with the UIElement's style.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole(this.Band, StyleUtils.Role.ColumnChooserButton);
            }
        }
    }
}
