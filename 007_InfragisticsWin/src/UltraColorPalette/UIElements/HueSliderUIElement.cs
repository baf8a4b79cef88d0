/*
 * Hosts the palette's hue track bar editor the same way the alpha slider hosts its editor. Each
 * layout reuses or creates the embeddable element, fills the area inside the borders with it and
 * enters edit mode on it.
 */
using System.Drawing;



namespace Infragistics.Win.UltraColorPalette.UIElements
{
    
    
    public class HueSliderUIElement : EditorContainerUIElement
    {
        
        
        public HueSliderUIElement(UIElement parent) : 
                base(parent)
        {
        }
        
        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = childElementsCollection;
            childElementsCollection = null;

            UltraColorPalette palette = this.ColorPalette;
            // Without a palette no editor element is added.
            if (palette == null)
            {
                return;
            }

            Rectangle r = this.RectInsideBorders;
            EmbeddableUIElementBase element = GetEmbeddableElement(palette.HueTrackBarEditor, palette.HueTrackBarEditorOwner, palette.hueTrackBarEditorOwnerContext, oldElements);
            element.Rect = r;
            ChildElements.Add(element);
            palette.HueTrackBarEditor.EnterEditMode(element);
        }
    }
}
