using System;
using Infragistics.Win;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// The UIElement which displays CR/LF 'characters' in the <see cref="FormattedLinkEmbeddableEditorOwnerInfo"/>
	/// </summary>
	public class BRUIElement : SectionUIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="BRUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public BRUIElement( UIElement parent ) : base( parent ) { }

		#endregion // Constructor

		#region Base Overrides 

		/// <summary>
		/// Keeps the caret out of the positions inside the line break, so it can only sit before or
		/// after it.
		/// </summary>
		internal override FormattedTextEditInfo.Range DisallowCaretPositions
		{
			get
			{
				// what we're asking here is whether after or before this element
				// should it allow caret placement...
				// with child caret positions set this will never really be checked
				// so just put something here that would basically allow the caret
				// at the front or end of this element but not somewhere neither new-line
				// character index.
				//
				return new FormattedTextEditInfo.Range( 1, 1 );
			}
		}
		#endregion // Base Overrides
	}
}
