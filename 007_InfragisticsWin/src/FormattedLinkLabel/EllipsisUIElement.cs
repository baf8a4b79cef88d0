
namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// UIElement for children of SectionUIelements
	/// </summary>
	public class EllipsisUIElement : UIElement
	{
		#region Private Members

		/// <summary>
		/// Set by Initialize. While it is null, no appearance is resolved and Node is null, so the
		/// ellipsis draws with no underline.
		/// </summary>
		private PositionElementsInfo.ElementTextTrimmingInfo trimmingInfo;

		// JJD 09/15/06
		// Defined a const for the ellipsis character
		internal const string ELLIPSIS = "…";

		#endregion Private Members 

		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the <see cref="EllipsisUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		public EllipsisUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion //Constructor
		#region Methods (Internal)
		#region Initialize

		internal void Initialize( PositionElementsInfo.ElementTextTrimmingInfo trimmingInfo )
		{
			this.trimmingInfo = trimmingInfo;
		}

		#endregion // Initialize

		#endregion //Methods (Internal)
		#region Methods (Overridden)
		#region InitAppearance

		/// <summary>
		/// The ellipsis takes the appearance of the section it trims, so it matches the truncated
		/// text. This only happens when nodeElem is a SectionUIElement that has a node.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if (this.trimmingInfo != null &&
				this.trimmingInfo.nodeElem is SectionUIElement)
			{
				SectionUIElement elem = this.trimmingInfo.nodeElem as SectionUIElement;
				NodeBase node = elem.Node;

				if ( node != null )
					node.ResolveAppearance( ref appData, ref flags, elem );
			}
		}

		#endregion //InitAppearance	
 
		#region DrawForeground

		
		/// <summary>
		/// Draws the foreground.
		/// </summary>
		/// <param name="drawParams">Parameters needed for drawing the element</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// Drawing needs the state info of the enclosing FormattedTextUIElement. Without that
			// ancestor nothing is drawn.
			FormattedTextUIElement formattedElem = (FormattedTextUIElement)this.GetAncestor( typeof( FormattedTextUIElement ) );
			FormattedTextUIStateInfo uiInfo = formattedElem != null ? formattedElem.UIStateInfo : null;

			if ( uiInfo == null )
				return;

			NodeBase node = this.Node;
			UnderlineStyle underline = node != null ? node.UnderlineStyleResolved : UnderlineStyle.None;

			// Uses the same text path as the sections, so the themed, GDI and GDI+ rendering
			// choices and the double underline match the text it follows.
			TextSectionUIElement.DrawTextHelper( ref drawParams, uiInfo, ELLIPSIS, this.RectInsideBorders, underline );
		}

		#endregion //DrawForeground	
 
		#region DrawBackColor

		/// <summary>
		/// Draws the element's background color.
		/// </summary>
		/// <param name="drawParams">Parameters needed for drawing the element</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// do nothing
		}

		#endregion //DrawBackColor	
    
		#region DrawImageBackground

		/// <summary>
		/// Draws the image and out of part border areas of the background of the element.
		/// </summary>
		/// <param name="drawParams">Parameters needed for drawing the element</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// do nothing
		}

		#endregion //DrawImageBackground

		#endregion //Methods (Overridden)
		#region Properties (Private)
		#region Node

		private NodeBase Node
		{
			get 
			{
				SectionUIElement elem = this.trimmingInfo != null ? this.trimmingInfo.nodeElem as SectionUIElement : null;

				if ( elem == null )
					return null;

				return elem.Node;
		
			}
		}

		#endregion //Node	
	
		#endregion //Properties (Private)
	}
}
