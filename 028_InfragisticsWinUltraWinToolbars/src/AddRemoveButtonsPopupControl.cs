using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.CompilerServices;
using Infragistics;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region AddRemoveButtonsPopupControl Class
	/// <summary>
	/// Specialized <see cref="PopupControlBase"/> derived class used to display the custom AddRemoveButton popup menu.
	/// </summary>
	internal sealed class AddRemoveButtonsPopupControl : PopupControlBase
	{
		#region Member Variables

		private AddRemoveButtonsPopupControlUIElement mainElement;

		#endregion //Member Variables

		#region Constructor

		internal AddRemoveButtonsPopupControl(AddRemoveButtonsAgent agent)
			: base(agent)
		{
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region GetControlUIElement

		/// <summary>
		/// Returns an instance of the main <see cref="ControlUIElementBase"/> for the control.
		/// </summary>
		/// <returns>an instance of the main <see cref="ControlUIElementBase"/> for the control.</returns>
		protected internal override ControlUIElementBase GetControlUIElement()
		{
			// The main element is created on first request and reused afterwards.
			if (null == this.mainElement)
				this.mainElement = new AddRemoveButtonsPopupControlUIElement(this);

			return this.mainElement;
		}
		#endregion //GetControlUIElement

		#endregion //Base Class Overrides

		#region Properties

		#region AddRemoveButtonsAgent

		internal AddRemoveButtonsAgent AddRemoveButtonsAgent
		{
			get
			{
				return this.MenuAgent as AddRemoveButtonsAgent;
			}
		}
		#endregion //AddRemoveButtonsAgent

		#region Toolbar

		internal UltraToolbarBase Toolbar
		{
			// This assumes the menu agent is an AddRemoveButtonsAgent; any other agent makes this
			// property throw.
			get { return this.AddRemoveButtonsAgent.QuickCustomizeTool.Toolbar; }
		}

		#endregion //Toolbar
		#endregion //Properties
	}
	#endregion //AddRemoveButtonsPopupControl Class

	#region AddRemoveButtonsPopupControlUIElement Class
	/// <summary>
	/// Provides a main element used by <see cref="AddRemoveButtonsPopupControl"/> for structuring the child elements within the control.
	/// <seealso cref="ControlUIElementBase"/>
	/// </summary>
	public class AddRemoveButtonsPopupControlUIElement : Infragistics.Win.UltraWinToolbars.PopupMenuControlUIElement
	{
		internal AddRemoveButtonsPopupControlUIElement(AddRemoveButtonsPopupControl popupControl)
			: base(popupControl)
		{
		}

		#region Base Class Overrides
		#region ChildElementArrayCapacity

		/// <summary>
		/// Capacity of ChildElementsArray
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			// One slot per toolbar tool plus five more elements, so eight tools give a capacity of
			// 13.
			get { return this.Toolbar.Tools.Count + 5; }
		}
		#endregion //ChildElementArrayCapacity

		#endregion //Base Class Overrides

		#region Properties

		/// <summary>
		/// The toolbar
		/// </summary>
		public UltraToolbarBase Toolbar
		{
			get { return ((AddRemoveButtonsPopupControl)this.PopupControl).Toolbar; }
		}
		#endregion //Properties
	}
	#endregion //AddRemoveButtonsPopupControlUIElement Class
}
