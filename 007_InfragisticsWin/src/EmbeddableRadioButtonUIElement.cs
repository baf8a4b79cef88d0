namespace Infragistics.Win
{
	/// <summary>
	/// UIElement for the embeddable RadioButtonEditor.
	/// </summary>
    public class EmbeddableRadioButtonUIElement : EmbeddableToggleUIElementBase
    {
		/// <summary>
		/// Creates an instance of an EmbeddableRadioButtonUIElement class.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="editor">The editor that owns this element.</param>
		/// <param name="ownerContext">The context in which this editor is used</param>
		/// <param name="includeEditElements">Should edit mode elements be included.</param>
		/// <param name="reserveSpaceForEditElements">Should space be reserved for edit elements.</param>
		/// <param name="drawOuterBorders">Should the element draw its outer borders.</param>
		/// <param name="isToolTip">Determines if this element is shown in a tooltip</param>
		public EmbeddableRadioButtonUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip) :
			base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip, GlyphType.RadioButton)
        {
        }
    }
}
