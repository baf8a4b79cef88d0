namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// This is the UIElement which is used to display blocks of text.
	/// </summary>
	public class BlockUIElement : SectionUIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="BlockUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public BlockUIElement( UIElement parent ) : base( parent ) { }

		#endregion // Constructor

		#region Internal Methods

		/// <summary>
		/// Replaces the parent reference in place, without going through the constructor, so an
		/// existing block element can be reused under a different parent.
		/// </summary>
		internal void InternalSetParent( UIElement parent )
		{
			this.parentElement = parent;
		}
		#endregion Internal Methods

		#region Protected/Private Properties
		#region ClipChildren

		/// <summary>
		/// Gets a value indicating whether to clip children.
		/// </summary>
		/// <value>
		/// <para class="body"><c>true</c> to clip this UIElement's child elements based on the bounds of 
		/// this UIElement; <c>false</c> otherwise.</para>
		/// </value>
		protected override bool ClipChildren
		{
			get
			{
				// Always true, so anything inside the block that extends past its bounds is cut
				// off at the block's edge.
				return true;
			}
		}
		#endregion ClipChildren

		#endregion Protected/Private Properties
	}
}
