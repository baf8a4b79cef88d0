using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A UIElement used for scrollbar intersection used to draw an empty region. Typically there is a blank region
	/// at the intersection of a horizontal and vertical scroll bar. This element is used to draw that region.
	/// </summary>
	public class ScrollbarIntersectionUIElement : Infragistics.Win.ScrollbarIntersectionUIElement
	{
		/// <summary>
		/// Initializes a new instance of ScrollbarIntersectionUIElement
		/// </summary>
		/// <param name="parent">UIElement that will be used as the parent of this element</param>
        public ScrollbarIntersectionUIElement( UIElement parent )
			: base( parent )
		{
		}
        
        /// <summary>
        /// Called to be able to resolve the appearance of the element based on whether the relative element is disabled, selected, in edit mode, etc...
        /// </summary>
        /// <param name="appData">Reference to a <see cref="AppearanceData"/> structure which is being built as the caller walks up the chain of elements</param>
        /// <param name="requestedProps">Flags which specify which properties are being requested</param>
        protected override void ResolveControlAppearance( ref AppearanceData appData, 
            ref AppearancePropFlags requestedProps )
        {
            UltraTree treeControl = this.Control as UltraTree;

            if ( null == treeControl )
            {
                base.ResolveControlAppearance( ref appData, ref requestedProps );
                return;
            }

            // The client area appearance is merged first so the corner matches the tree's
            // background, and base resolution supplies whatever it left unset.
            treeControl.ResolveClientAreaAppearance( ref appData, ref requestedProps );

            base.ResolveControlAppearance( ref appData, ref requestedProps );
        }
	}
}
