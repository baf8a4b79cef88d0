using System.ComponentModel.Design.Serialization;

namespace Infragistics.Shared
{		
	/// <summary>
	/// Indicates that the element is selectable
	/// </summary>
	public interface ISelectableItem
	{

		/// <summary>
		/// Returns true if element is selected
		/// </summary>
		bool IsSelected { get;}


		/// <summary>
		/// If true, the element can be selected. If false the element cannot be selected
		/// </summary>
		bool IsSelectable { get;}

		/// <summary>
		/// If true, the element can be dragged. If false, the element cannot be dragged.
		/// </summary>
		bool IsDraggable { get;}

		/// <summary>
		/// If true, the element appears in tab iteration, otherwise it doesn't
		/// </summary>
		bool IsTabStop { get;}
		
	}
}
