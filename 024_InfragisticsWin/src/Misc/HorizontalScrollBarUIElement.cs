using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinScrollBar;


namespace Infragistics.Win.Misc
{
	#region HorizontalScrollBarUIElement

	/// <summary>
	/// Scroll bar UI element for a horizontal scroll bar.
	/// </summary>
	internal class HorizontalScrollBarUIElement : ScrollBarUIElement
	{
		// Tracks the scroll info object that this scroll bar UI element is for.
		//
		private ScrollBarInfo scrollInfo;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="scrollInfo">ScrollInfo object based on which the scroll UI element is created.</param>
		public HorizontalScrollBarUIElement( UIElement parent, ScrollBarInfo scrollInfo )
			: base( parent, scrollInfo )
		{
			this.scrollInfo = scrollInfo;
			// Also stored as PrimaryContext so element lookups by context find this scroll bar.
			this.PrimaryContext = (object)scrollInfo;
		}

		internal void Initialize( ScrollBarInfo scrollInfo )
		{
			// Reference equality: the same info object means nothing to reset, keeping the
			// element's existing state.
			if ( this.scrollInfo == scrollInfo )
				return;

			this.scrollInfo = scrollInfo;
			this.PrimaryContext = (object)scrollInfo;
			
			// Reset runs only after the field and context are updated, so both name the new info.
			base.Reset( scrollInfo );
		}
	}

	#endregion	// HorizontalScrollBarUIElement
}
