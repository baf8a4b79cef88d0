/*
 * Declares a validator that decides whether a control's value is valid and whether an embeddable
 * element should be validated, and that supplies the error appearance for it.
 */
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface IUltraValidator
	{
		bool IsValueValid(Control extendee, object value, bool isProvidedEditor);
		void ResolveErrorAppearance(Control extendee, bool isProvidedEditor, EmbeddableUIElementBase embeddableElement, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		bool ShouldValidate(EmbeddableUIElementBase embeddableElement, out Control extendee, out bool isProvidedEditor);
	}
}
