using System;
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The part of a filter cell that shows and edits the filter's comparison operator through
	/// the column's filter operator editor. The element is itself the owner context of that
	/// editor.
	/// </summary>
	public class FilterOperatorUIElement : CellUIElementBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element, the filter cell element</param>
		/// <param name="column">The column of the filter cell</param>
		public FilterOperatorUIElement( UIElement parent, UltraGridColumn column ) : base( parent, column )
		{
		}

		/// <summary>
		/// Positions the operator editor's element over the whole element.
		/// </summary>
		internal override void PositionChildElementsHelper( UltraGridColumn column, UltraGridRow row, RowScrollRegion rsr, ColScrollRegion csr )
		{
			EmbeddableUIElementBase embeddableElement = this.FindEmbeddableUIElement( true );

			if ( null != this.childElementsCollection )
				this.childElementsCollection.Clear( );

			EmbeddableEditorBase editor = column.FilterOperatorEditor;
			if ( null == editor )
				return;

			embeddableElement = editor.GetEmbeddableElement( this,
				column.FilterOperatorEditorOwnerInfo,
				GridEmbeddableEditorOwnerInfoBase.GetOwnerContext( this ),
				false,
				false,
				false,
				null != embeddableElement && embeddableElement.Editor == editor ? embeddableElement : null );

			embeddableElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add( embeddableElement );
		}

		/// <summary>
		/// Takes the column's filter operator appearance.
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize.</param>
		/// <param name="requestedProps">The properties that are needed.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridColumn column = this.Column;
			if ( null != column )
				column.ResolveFilterOperatorAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Returns the band's resolved filter operator border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraGridColumn column = this.Column;
				return null != column ? column.Band.BorderStyleFilterOperatorResolved : UIElementBorderStyle.None;
			}
		}
	}
}
