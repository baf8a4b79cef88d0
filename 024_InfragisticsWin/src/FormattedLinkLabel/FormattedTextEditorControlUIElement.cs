using System;
using Infragistics.Win;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// The main element of the <see cref="UltraFormattedTextEditor"/> control.
	/// </summary>
	public class FormattedTextEditorControlUIElement : FormattedTextEditorControlUIElementBase
	{
		/// <summary>
		/// Creates the main element of the editor control.
		/// </summary>
		public FormattedTextEditorControlUIElement( UltraFormattedTextEditor editorControl ) : base( editorControl )
		{
		}

		/// <summary>
		/// The editor control this element belongs to.
		/// </summary>
		public UltraFormattedTextEditor EditorControl
		{
			get { return this.Control as UltraFormattedTextEditor; }
		}
	}
}
