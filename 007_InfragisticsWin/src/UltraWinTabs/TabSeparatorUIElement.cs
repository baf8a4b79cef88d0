using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// UIElement for tab separators.
	/// </summary>
	public class TabSeparatorUIElement : UIElement
	{
		private bool vertical = false;
		private ITabItem tabAfter = null;

		/// <summary>
		/// Initializes a new <see cref="TabSeparatorUIElement"/>.
		/// </summary>
		public TabSeparatorUIElement( UIElement parent ) : base( parent ) { }

		/// <summary>
		/// Overridden. Draws the borders for the element.
		/// </summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// Drawing is left to the tab manager using tabAfter; without a manager nothing is
			// drawn.
			TabManager tabManager = this.GetContext( typeof( TabManager ), true ) as TabManager;

			if ( tabManager != null )
				tabManager.DrawTabSeparator( this.tabAfter, ref drawParams );
		}

		/// <summary>
		/// Gets or sets the tab after which the separator should be drawn.
		/// </summary>
		internal ITabItem TabAfter
		{
			get 
			{
				return this.tabAfter;
			}
			set
			{
				this.tabAfter = value;
			}
		}

		/// <summary>
		/// Gets or sets whether this separator is horizontal (default) or 
		/// vertical.
		/// </summary>
		public bool Vertical
		{
			get 
			{
				return this.vertical;
			}
			set
			{
				// Setting the same value does not trigger a repaint.
				if ( this.vertical == value )
					return;

				this.vertical = value;
                
				// Invalidation is skipped while the element is drawing.
				if ( ! this.IsDrawing )
					this.Invalidate( );
			}
		}

		// We need to explicitly set this so the border style will control whether a backcolor
		// is drawn for the element.
		//
		/// <summary>
		/// Draws the background of the object.
		/// </summary>
		/// <param name="drawParams">An ElementDrawParams structure that contains information to help with
		/// drawing. The properties on this structure can be modified between calls to the particular
		/// drawing functions.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}
	}
}
