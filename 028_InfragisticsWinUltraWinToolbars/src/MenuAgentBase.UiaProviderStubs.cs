/*
 * Supplies the UI Automation provider for a menu agent's drop down, reported as a Group. It finds
 * the popup's root UI element and names itself from the popup tool's caption or tooltip. Its
 * parent, fragment root and enabled state come from the nearest automation-aware ancestor element,
 * or else from the control hosting that element. Its one child is the agent's menu items stub, and
 * a client point resolves to the provider of the menu item under it. A derived stub for menus on
 * the back stage builds its automation id from how deeply the menu is nested.
 */
using System.Windows.Forms;

using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Collections.Generic;
using IAutomationProviderFromPoint = Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint;

namespace Infragistics.Win.UltraWinToolbars
{
    internal abstract partial class MenuAgentBase : Infragistics.Shared.SubObjectBase, IProvideUIAutomation
	{
		internal class MenuAgentBaseUiaProviderStub : FragmentUIAProviderStub, IAutomationProviderFromPoint
		{
			#region Constructor

			internal MenuAgentBaseUiaProviderStub(MenuAgentBase menuAgent) : base(menuAgent)
			{
			}
			#endregion //Constructor

			#region Base Class Overrides

				#region CreateAutomationId

			/// <summary>
			/// The id is the resolved default name when that is non-empty, else a fixed fallback,
			/// so two menus with the same caption get the same id.
			/// </summary>
			protected override string CreateAutomationId()
			{
				string rootItemId = this.GetDefaultName();
				if (!string.IsNullOrEmpty(rootItemId))
					return rootItemId;

				return "MenuAgent";
			}
				#endregion //CreateAutomationId

				#region GetBoundingRectangle

		/// <summary>
		/// Converts the element's rect, which is relative to its control, into screen coordinates;
		/// Empty when UIElement resolves to null.
		/// </summary>
		public override System.Drawing.Rectangle GetBoundingRectangle()
		{
			UIElement element = this.UIElement;
			if (null != element)
				return element.Control.RectangleToScreen(element.Rect);

			return System.Drawing.Rectangle.Empty;
		}
				#endregion //GetBoundingRectangle

				#region GetControlType

		public override System.Windows.Automation.ControlType GetControlType()
		{
			return System.Windows.Automation.ControlType.Group;
		}
				#endregion //GetControlType

				#region GetDefaultName
		
		/// <summary>
		/// The caption wins over the tooltip text; when both are empty, or there is no popup tool,
		/// the base default name is used.
		/// </summary>
		protected internal override string GetDefaultName()
		{
			PopupToolBase popupTool = this.MenuAgent.PopupTool;
			if (null != popupTool)
			{
				string s = popupTool.CaptionResolved;

				if (string.IsNullOrEmpty(s))
					s = popupTool.ToolTipTextResolved;

				if (!string.IsNullOrEmpty(s))
					return s;
			}

			return base.GetDefaultName();
		}
				#endregion //GetDefaultName

				#region GetFragmentRoot

		/// <summary>
		/// The root is taken from the parent, so a stub that finds no parent reports no root.
		/// </summary>
		public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
		{
			// match the root provider
			IRawElementProviderFragment parent = this.GetParent();

			return null == parent ? null : parent.FragmentRoot;
		}
				#endregion //GetFragmentRoot

				#region GetIsEnabled

		/// <summary>
		/// With no parent the group reports disabled; otherwise the cast expects the parent to
		/// return a bool for IsEnabled.
		/// </summary>
		protected override bool GetIsEnabled()
		{
			IRawElementProviderFragment parent = this.GetParent();

			if (null == parent)
				return false;

			// match parent enabled state
			return (bool)parent.GetPropertyValue(AutomationElementIdentifiers.IsEnabledProperty.Id);
		}
				#endregion //GetIsEnabled

				#region GetIsKeyboardFocusable

		protected override bool GetIsKeyboardFocusable()
		{
			return false;
		}
				#endregion //GetIsKeyboardFocusable

				#region GetMarshallingControl

		/// <summary>
		/// Prefers the popup control; when there is none, falls back to the control hosting the
		/// resolved element, and can still return null.
		/// </summary>
		protected override System.Windows.Forms.Control GetMarshallingControl()
		{
			MenuAgentBase menuAgent = this.MenuAgent;
			Control result = menuAgent.PopupControl;

			if (null == result)
			{
				UIElement element = this.UIElement;
				if (null != element)
					result = element.Control;
			}

			return result;
		}
				#endregion //GetMarshallingControl

				#region GetOrderedChildStubList

		/// <summary>
		/// The menu items collection stub is the only child, so individual items sit one level
		/// below this group.
		/// </summary>
		protected override List<FragmentUIAProviderStub> GetOrderedChildStubList()
		{
			return new List<FragmentUIAProviderStub>(new FragmentUIAProviderStub[] { this.MenuItemsStub });
		}
				#endregion //GetOrderedChildStubList

				#region GetOrientation

		protected internal override System.Windows.Automation.OrientationType GetOrientation()
		{
			return System.Windows.Automation.OrientationType.Vertical;
		}
				#endregion //GetOrientation

				#region GetParent

		/// <summary>
		/// Walks up the element's ancestors and returns the provider of the first one flagged
		/// IsUiaElement; if none is found, uses the hosting control's provider when it implements
		/// IProvideUIAutomation, else null.
		/// </summary>
		public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
		{
			UIElement element = this.UIElement;
			if (null == element)
				return null;

			UIElement current;

			for (current = element.Parent; null != current; current = current.Parent)
			{
				if (current.IsUiaElement)
					return current.UIAutomationProvider;
			}

			IProvideUIAutomation provider = element.Control as IProvideUIAutomation;
			IRawElementProviderFragment fragmentProvider = null != provider
				? provider.UIAutomationProvider
				: null;

			return fragmentProvider != null
				? fragmentProvider
				: null;
		}
				#endregion //GetParent

				#region GetMenuItems
		protected virtual MenuItemsCollection GetMenuItems()
		{
			return this.MenuAgent.MenuItems;
		}
				#endregion //GetMenuItems

				#region GetProviderFromPoint
		/// <summary>
		/// The point is hit-tested against this stub's root element; returns null when there is no
		/// root or nothing lies under the point.
		/// </summary>
		internal virtual IRawElementProviderFragment GetProviderFromPoint(System.Drawing.Point clientPoint)
		{
			if (null == this.UIElement)
				return null;

			UIElement elementUnderPoint = this.UIElement.ElementFromPoint(clientPoint);

			if (null != elementUnderPoint)
				return this.GetProviderFromUIElement(elementUnderPoint);

			return null;
		}
				#endregion //GetProviderFromPoint

				#region GetProviderFromUIElement

		/// <summary>
		/// Resolves the hit element through its MenuItemBase context; an element with no such
		/// context yields null.
		/// </summary>
		internal virtual IRawElementProviderFragment GetProviderFromUIElement(UIElement elementUnderPoint)
		{
			object context = elementUnderPoint.GetContext(typeof(MenuItemBase));
			MenuItemBase menuItem = context as MenuItemBase;

			if (null != menuItem)
				return menuItem.AutomationProviderStub.Provider;

			return null;
		}

				#endregion //GetProviderFromUIElement	
		#endregion //Base Class Overrides

			#region Properties

				#region MenuAgent
		/// <summary>
		/// The context is the agent passed to the constructor.
		/// </summary>
		internal MenuAgentBase MenuAgent
		{
			get { return this.Context as MenuAgentBase; }
		} 
				#endregion //MenuAgent

				#region MenuItemsStub
				internal MenuItemsCollection.MenuItemsCollectionUiaProviderStub MenuItemsStub
				{
					get { return GetMenuItems().AutomationProviderStub; }
				}

				#endregion //MenuItemsStub

				#region UIElement

			/// <summary>
			/// While a popup exists, a back stage view uses its navigation menu area descendant and
			/// other popups use their control element; with no popup, the toolbars manager is asked
			/// for the agent's MenuItemAreaUIElement.
			/// </summary>
			internal virtual UIElement UIElement
			{
				get
				{
					MenuAgentBase agent = this.MenuAgent;
					PopupControlBase popupControl = agent.PopupControl;
					if (null != popupControl)
					{
						//can be backstage
						if (popupControl is BackStageViewControl)
						{
							return popupControl.ControlElement.GetDescendant(typeof(NavigationMenuAreaUIElement));
						}
						return popupControl.ControlElement;
					}
					else
					{
						return agent.ToolbarsManager.GetUIElement(typeof(MenuItemAreaUIElement), agent);
					}
				}
			} 
				#endregion //UIElement
			#endregion // Properties

			#region IAutomationProviderFromPoint Members

			/// <summary>
			/// Forwards to the virtual method so derived stubs can change hit testing.
			/// </summary>
			IRawElementProviderFragment IAutomationProviderFromPoint.AutomationProviderFromPoint(System.Drawing.Point clientPoint)
			{
				return this.GetProviderFromPoint(clientPoint);
			}

			#endregion IAutomationProviderFromPoint Members
		}

		internal class BackStageOwnedMenuAgentUiaProviderStub : MenuAgentBaseUiaProviderStub
		{
			internal BackStageOwnedMenuAgentUiaProviderStub(MenuAgentBase menuAgent) : base(menuAgent)
			{
			}

			/// <summary>
			/// The level counts the popup tool itself plus each owning menu above it. For example,
			/// a tool whose owner has no owning menu gives level 2, "Content Area Group 2", and no
			/// popup tool gives level 0.
			/// </summary>
			protected override string CreateAutomationId()
			{
				int level = 0;
				PopupToolBase popupTool = this.MenuAgent.PopupTool;
				while (popupTool != null)
				{
					popupTool = popupTool.OwningMenuInternal;
					level++;
				}

				return string.Format("Content Area Group {0}", level);
			}
		}
    }
}
