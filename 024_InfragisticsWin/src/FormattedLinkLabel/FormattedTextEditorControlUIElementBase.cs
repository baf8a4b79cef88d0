using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// The main element of the formatted text controls. It draws the control's borders and back
	/// color and holds the element of the control's <see cref="FormattedLinkEditor"/>, which shows
	/// the formatted text.
	/// </summary>
	public class FormattedTextEditorControlUIElementBase : ControlUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Creates the main element of the control.
		/// </summary>
		public FormattedTextEditorControlUIElementBase( UltraFormattedTextEditorBase control ) : base( control, control )
		{
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The control this element belongs to.
		/// </summary>
		public UltraFormattedTextEditorBase FormattedTextControl
		{
			get { return this.Control as UltraFormattedTextEditorBase; }
		}

		/// <summary>
		/// The element of the control's editor, once the child elements are positioned.
		/// </summary>
		public EmbeddableUIElementBase EditorElement
		{
			get
			{
				this.VerifyChildElements( );
				return this.GetDescendant( typeof( FormattedLinkEmbeddableUIElement ) ) as EmbeddableUIElementBase;
			}
		}

		#endregion // Properties

		#region Overrides

		/// <summary>
		/// Places the editor's element inside the borders, reusing the previous one.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UltraFormattedTextEditorBase control = this.FormattedTextControl;

			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

			if ( null == control )
				return;

			FormattedLinkEditor editor = control.Editor;

			EmbeddableUIElementBase oldElement = (EmbeddableUIElementBase)UIElement.ExtractExistingElement(
				oldElements, typeof( FormattedLinkEmbeddableUIElement ), true );

			EmbeddableUIElementBase element = editor.GetEmbeddableElement(
				this, control.EditorOwnerInfo, control.EditorOwnerContext, true, true, false, oldElement );

			if ( null == element )
				return;

			element.Rect = this.RectInsideBorders;
			this.ChildElements.Add( element );
		}

		/// <summary>
		/// Resolves the control's appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraFormattedTextEditorBase control = this.FormattedTextControl;

			if ( null != control )
				control.ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// The control's resolved border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraFormattedTextEditorBase control = this.FormattedTextControl;
				return null != control ? control.BorderStyleResolved : base.BorderStyle;
			}
			set
			{
				UltraFormattedTextEditorBase control = this.FormattedTextControl;
				if ( null != control )
					control.BorderStyle = value;
				else
					base.BorderStyle = value;
			}
		}

		#endregion // Overrides
	}
}
