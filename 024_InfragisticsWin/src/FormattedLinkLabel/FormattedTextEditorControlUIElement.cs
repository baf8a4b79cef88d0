namespace Infragistics.Win.FormattedLinkLabel
{
	#region FormattedTextEditorControlUIElementBase

	/// <summary>
	/// The main element of a formatted text control: it holds the element of the control's
	/// formatted link editor, which fills it.
	/// </summary>
	public abstract class FormattedTextEditorControlUIElementBase : ControlUIElementBase
	{
		private EmbeddableUIElementBase editorElement;

		/// <summary>
		/// Initializes the element of the given control.
		/// </summary>
		protected FormattedTextEditorControlUIElementBase(UltraFormattedTextEditorBase control) : base(control, control)
		{
		}

		/// <summary>
		/// Returns the control the element belongs to.
		/// </summary>
		public UltraFormattedTextEditorBase FormattedTextControl
		{
			get { return this.Control as UltraFormattedTextEditorBase; }
		}

		/// <summary>
		/// Returns the element of the editor, once the element has been positioned.
		/// </summary>
		public EmbeddableUIElementBase EditorElement
		{
			get
			{
				this.VerifyChildElements();
				return this.editorElement;
			}
		}

		/// <summary>
		/// The editor's element draws the borders.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		/// <summary>
		/// Asks the editor for its element and lets it fill the control.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			UltraFormattedTextEditorBase control = this.FormattedTextControl;
			if (control == null)
				return;

			this.editorElement = control.Editor.GetEmbeddableElement(this, control.EditorOwnerInfo, control.EditorOwnerContext,
				true, true, true, false, this.editorElement);

			if (this.editorElement == null)
				return;

			this.editorElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add(this.editorElement);
		}
	}

	#endregion // FormattedTextEditorControlUIElementBase

	#region FormattedTextEditorControlUIElement

	/// <summary>
	/// The main element of an <see cref="UltraFormattedTextEditor"/> or an <see cref="UltraFormattedLinkLabel"/>.
	/// </summary>
	public class FormattedTextEditorControlUIElement : FormattedTextEditorControlUIElementBase
	{
		/// <summary>
		/// Initializes the element of the given control.
		/// </summary>
		public FormattedTextEditorControlUIElement(UltraFormattedTextEditorBase control) : base(control)
		{
		}
	}

	#endregion // FormattedTextEditorControlUIElement
}
