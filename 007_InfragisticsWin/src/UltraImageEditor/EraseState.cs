using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;

namespace Infragistics.Win.UltraImageEditor
{
    /// <summary>
    /// State associated with erasing a region of the image. Derives from <see cref="DrawBrushState"/>.
    /// </summary>
    internal class EraseState : DrawBrushState
    {
        public EraseState(UltraImageEditor owner)
            : base(owner)
        {
            // The eraser is a 5-pixel square brush that always paints in the background colour,
            // whichever button is pressed.
            brushSize = 5;
            brushType = BrushType.Square;
        }

        protected override ImageEditColorType GetColorType(MouseButtons button)
        {
            return ImageEditColorType.Background;
        }

        public override ImageEditMode EditMode
        {
            get
            {
                return ImageEditMode.Erase;
            }
        }
    }
}
