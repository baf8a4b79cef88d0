using System.Windows.Forms;
using Infragistics.Win;



namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The base class for the UI elements that make up a resolved <see cref="UltraExplorerBarItem"/>.
	/// </summary>
	public abstract class ItemConstituentUIElementBase: UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ItemConstituentUIElementBase"/>.
		/// </summary>
		/// <param name="parent">The parent element of this element.</param>
		public ItemConstituentUIElementBase( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		
		
		#region ExplorerBar

		/// <summary>
		/// Returns the UltraExplorerBar containing items associated with this UI element, or a null reference (Nothing in Visual Basic) if the UltraExplorerBar cannot be determined.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{ 
				// Assumes ControlElement is not null. The cast yields null when the hosting
				// control is not an UltraExplorerBar.
				return this.ControlElement.UltraControl as UltraExplorerBar;
			}
		}

		#endregion // ExplorerBar
	}
}
