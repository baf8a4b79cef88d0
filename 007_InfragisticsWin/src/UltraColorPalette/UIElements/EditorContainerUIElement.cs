/*
 * Base for elements that host an embeddable editor. GetEmbeddableElement lets derived layout code
 * recycle the editor's element from the previous child list. It asks the editor for a new element
 * only when none of the editor's element type is found.
 */
using System;
using System.Windows.Forms;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using KeyPressEventArgs = System.Windows.Forms.KeyPressEventArgs;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;



namespace Infragistics.Win.UltraColorPalette.UIElements
{
    public class EditorContainerUIElement : ColorPaletteUIElementBase
    {
        public EditorContainerUIElement(UIElement parent)
            : base(parent) { }

        internal EmbeddableUIElementBase GetEmbeddableElement(EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext, UIElementsCollection oldElements)
        {
            Type type = editor.GetEmbeddableElementType();
            // oldElements is the child list that the caller detached before layout.
            EmbeddableUIElementBase element = UIElement.ExtractExistingElement(oldElements, type, true) as EmbeddableUIElementBase;

            if (element == null)
            {
                // Pass along false for the border element
                element = editor.GetEmbeddableElement(this, owner, ownerContext, true, true, false, element);
            }

            return element;
        }
    }
}
