using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The main element of the <see cref="UltraCombo"/>: it hosts the element of the combo's editor.
	/// </summary>
	public class UltraComboUIElement : ControlUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraComboUIElement"/> for the combo.
		/// </summary>
		/// <param name="combo">The combo that owns the element.</param>
		public UltraComboUIElement( UltraCombo combo ) : base( combo, combo )
		{
		}

		#endregion Constructor

		#region PositionChildElements

		/// <summary>
		/// Lays out the editor's element inside the borders, reusing the existing one.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UltraCombo combo = this.Control as UltraCombo;

			UIElementsCollection existingElements = this.childElementsCollection;

			if ( null != this.childElementsCollection )
				this.childElementsCollection = null;

			if ( null == combo || combo.IsDisposed )
				return;

			EmbeddableUIElementBase editorElement =
				(EmbeddableUIElementBase)UIElement.ExtractExistingElement( existingElements, typeof( EmbeddableUIElementBase ), true );

			editorElement = combo.InternalEditor.GetEmbeddableElement( this, combo.EditorOwner, combo,
				true, false, true, false, editorElement );

			if ( null == editorElement )
				return;

			editorElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add( editorElement );
		}

		#endregion PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Resolves the combo's appearance for the element.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraCombo combo = this.Control as UltraCombo;

			if ( null != combo )
				combo.ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance
	}
}
