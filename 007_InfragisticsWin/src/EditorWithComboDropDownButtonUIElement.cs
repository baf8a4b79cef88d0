using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The drop down button of an <see cref="EditorWithComboUIElement"/>; it sits on the side
	/// the editor's <see cref="EditorWithCombo.ButtonAlignment"/> gives.
	/// </summary>
	public class EditorWithComboDropDownButtonUIElement : EditorWithTextBaseDropDownButtonUIElement
	{
		/// <summary>
		/// Initializes a new instance for the editor element.
		/// </summary>
		public EditorWithComboDropDownButtonUIElement( EmbeddableUIElementBase parentElement )
			: base( parentElement )
		{
		}

		/// <summary>
		/// Returns true if the button sits on the left of the editor.
		/// </summary>
		protected override bool AlignedLeft
		{
			get
			{
				EmbeddableUIElementBase editorElement = this.GetAncestor( typeof(EmbeddableUIElementBase) ) as EmbeddableUIElementBase;
				EditorWithCombo editor = editorElement != null ? editorElement.Editor as EditorWithCombo : null;

				if ( editor != null )
					return editor.ButtonAlignment == ButtonAlignment.Left;

				return base.AlignedLeft;
			}
		}
	}
}
