/*
 * Ink input support for an editor. It reports the current editor, recognition availability,
 * visibility and pen panel state, sizes and builds the ink popup button element, and opens or
 * closes the pen input panel.
 */
using System.Drawing;
namespace Infragistics.Win
{
	public interface IInkProvider
	{
		EmbeddableEditorBase CurrentEditor { get; }
		bool IsInkRecognitionAvailable { get; }
		bool IsUltraPenInputPanelPoppedUp { get; }
		bool IsVisible { get; }
		ShowInkButton ShowInkButton { get; }
		void CloseUltraPenInputPanel(bool hide);
		Size GetInkEditorPopupButtonSize(Size maxSize);
		/// <summary>
		/// Gets the parent and any existing button element, and returns the element to use.
		/// </summary>
		InkEditorPopupButtonUIElement GetInkEditorPopupButtonUIElement(UIElement parent, InkEditorPopupButtonUIElement existingElement);
		void PopupUltraPenInputPanel(InkEditorPopupButtonUIElement element);
	}
}
