/*
 * Connects the palette's hex text box to its hex editor: the shown value is the palette color as
 * an HTML color string, the editor element is found below the hex text box element, and the
 * palette's text box appearance is applied before the base appearance resolution.
 */
using System;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraColorPalette.UIElements;
using Infragistics.Shared;
using System.Drawing;

namespace Infragistics.Win.UltraColorPalette
{
	#region HexColorEditorOwner

	internal class HexColorEditorOwner : ColorPaletteEditorOwnerBase
	{
		#region Constructors

		public HexColorEditorOwner( UltraColorPalette colorPalette )
			: base( colorPalette )
		{
		}

		#endregion // Constructors

		#region Base Overrides

		public override Type GetDataType( object ownerContext )
		{
			return typeof( string );
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return this.ColorPalette.HexColorEditor;
		}

		/// <summary>
		/// Returns null when the main element or the hex text box element is missing; otherwise
		/// returns the descendant of the editor's embeddable element type inside the text box.
		/// </summary>
		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			// get the main element
			UIElement mainElement = ((IUltraControlElement)this.ColorPalette).MainUIElement;
			if (mainElement == null)
				return null;

			mainElement = mainElement.GetDescendant(typeof(HexColorTextBoxUIElement));
			if (mainElement == null)
				return null;

			Type embeddableElementType = this.GetEditor( ownerContext ).GetEmbeddableElementType();
			return mainElement.GetDescendant(embeddableElementType) as EmbeddableUIElementBase;
		}

		public override Object GetValue(object ownerContext)
		{
			// ColorTranslator.ToHtml turns a color built from the values 18, 52 and 86 into
			// "#123456".
			return ColorTranslator.ToHtml(this.ColorPalette.Color);
		}

		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			// set the appearance flags		
			this.ColorPalette.ResolveTextBoxAppearance( ref appearance, ref requestedProps );

			return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
		}

		#endregion Base Overrides
	}

	#endregion // HexColorEditorOwner
}
