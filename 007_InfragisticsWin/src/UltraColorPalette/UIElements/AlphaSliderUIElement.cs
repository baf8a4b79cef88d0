/*
 * Hosts the palette's alpha track bar editor: each layout pass reuses or creates the editor's
 * embeddable element, stretches it over the area inside the borders and puts the editor into edit
 * mode on that element.
 */
using System.Drawing;



namespace Infragistics.Win.UltraColorPalette.UIElements
{
    
    
    public class AlphaSliderUIElement : EditorContainerUIElement
    {
        
        
        public AlphaSliderUIElement(UIElement parent) : 
                base(parent)
        {
        }
        
        protected override void PositionChildElements()
        {

            // Old children are detached so GetEmbeddableElement can pull a matching element out of
            // them; with no palette nothing is added.
            UIElementsCollection oldElements = childElementsCollection;
            childElementsCollection = null;
            
            UltraColorPalette palette = this.ColorPalette;
            if (palette == null)
            {
                return;
            }
            
            Rectangle r = this.RectInsideBorders;
            EmbeddableUIElementBase element = GetEmbeddableElement(palette.AlphaTrackBarEditor, palette.AlphaTrackBarEditorOwner, palette.alphaTrackBarEditorOwnerContext, oldElements);
            element.Rect = r;
            ChildElements.Add(element);
            palette.AlphaTrackBarEditor.EnterEditMode(element);
        }
    }
}
