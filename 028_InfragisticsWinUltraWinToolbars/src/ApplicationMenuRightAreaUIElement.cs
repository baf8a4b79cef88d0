using System;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for the right area of the application menu.
	/// </summary>
	[CLSCompliant(false)]
	public class ApplicationMenuRightAreaUIElement : MenuItemAreaUIElement
	{
		#region Member Variables

		ApplicationMenuRightArea toolArea;

		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// The tool area must already belong to a menu, because its menu agent is read before the
		/// constructor body runs.
		/// </summary>
		internal ApplicationMenuRightAreaUIElement(UIElement parent, ApplicationMenuRightArea toolArea)
			: base(parent, toolArea.ApplicationMenu.MenuAgent)
		{
			this.toolArea = toolArea;
			this.PrimaryContext = toolArea;
		}
		#endregion Constructor

		#region Base Overrides

		#region InitAppearance

		/// <summary>
		/// Returns the default appearance data.
		/// </summary>
		/// <param name="appearance">The appearance object to update.</param>
		/// <param name="requestedProps">The properties that are requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// All appearance comes from the tool area through its role; this element adds no
			// defaults of its own.
			toolArea.ResolveAppearance(toolArea.UIRole, ref appearance, ref requestedProps);
		}

		#endregion InitAppearance

		#region UIRole

		/// <summary>
		/// Returns the <see cref="UIRole"/> to which this element is associated.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property returns the <see cref="UIRole"/> instance the element uses for resolving its appearance and borders as well as any <see cref="StyleDefault"/> defined on the role for the component.</p>
		/// <p class="body">If the element is associated with a role that does not belong to an <see cref="UltraToolbarsManager"/> component, 
		/// this property will return a <b>null</b> reference.</p>
		/// <p class="note"><b>Note:</b> This will be a null reference if the element is not visible.</p>
		/// </remarks>
		public override UIRole UIRole { get { return toolArea.UIRole; } }

		#endregion UIRole

		#region PositionChildElements

		/// <summary>
		/// Invoked to allow an element to create/position its child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			ApplicationMenuAgent agent = toolArea.ApplicationMenu.ApplicationMenuAgent;
			// Only the right-hand items are laid out, starting at the agent's first visible right
			// index, so scrolling the list moves this start index.
			this.PositionMenuItems(agent.MenuItemsRight, agent.FirstItemIndexRight);
		}
		#endregion PositionChildElements

		#endregion Base Overrides

		#region Methods

		#region SetParentInternal
		internal void SetParentInternal(UIElement parent)
		{
			this.SetParent(parent);
		}
		#endregion SetParentInternal

		#endregion Methods

		#region Properties

		#region IsUiaElement

		/// <summary>
		/// Property indicating whether element should be exposed as a UIAutomation element.
		/// </summary>
		[CLSCompliant(false)]
		public override bool IsUiaElement
		{
			get { return true; }
		}
		#endregion IsUiaElement

		#region UIAutomationProvider
		/// <summary>
		/// Returns the UIAutomation provider for the element if applicable.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.</p>
		/// </remarks>
		[CLSCompliant(false)]
		public override IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				// Without an application menu agent the element reports no automation provider
				// even though it is marked as a UIA element.
				ApplicationMenuAgent agent = this.MenuAgent as ApplicationMenuAgent;

				if (agent == null)
					return null;

				return agent.RightUIAutomationProvider;
			}
		}
		#endregion //UIAutomationProvider

		#endregion Properties
	}
}
