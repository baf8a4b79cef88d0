using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickCustomizeToolBase [Abstract Class]

	/// <summary>
	/// Contains common functionality shared by the Quick Customize ribbon tool and
	/// Quick Access Toolbar customize menu popup tool.
	/// </summary>
	internal abstract class QuickCustomizeToolBase : PopupToolBase, IKeyTipContainer
	{
        #region Private Vars

        private UltraToolbarBase			toolbar;

        #endregion Private Vars

        #region QuickCustomizeToolBase

        /// <summary>
		/// Initializes a new instance of the <see cref="QuickCustomizeToolBase"/> class.
		/// </summary>
		/// <param name="toolbar">The toolbar that this tool resides on.</param>
		internal QuickCustomizeToolBase(UltraToolbarBase toolbar)
			: base("")
		{
			// The toolbar is stored before the tool is added to the toolbar's collection, so
			// anything that runs during that call can already reach it through Toolbar.
			this.toolbar = toolbar;
			// The tool is never placed in the collection itself; it is only told that it belongs
			// to it, so that it resolves its owner and manager without appearing among the user's
			// tools.
			OnAddedToCollection(toolbar.Tools);

			// The tool acts as its own root tool, which means shared properties never refer back
			// to a separate instance stored in the manager.
			this.SharedProps.InternalSetRootTool(this);
		}

		#endregion //QuickCustomizeToolBase

		#region Toolbar

        /// <summary>
        /// Gets the toolbar that this tool is currently on.
        /// </summary>
		internal UltraToolbarBase Toolbar
		{ 
			get { return this.toolbar; }
		}

		#endregion //Toolbar

		#region CancelPendingDropDowns

		/// <summary>
		/// Cancels any pending dropdowns.
		/// </summary>
		internal virtual void CancelPendingDropDowns()
		{
			// Only the request made by this tool's own menu agent is cancelled, so dropdowns that
			// other tools have pending are left alone.
			this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest(this.MenuAgent);
		}

		#endregion //CancelPendingDropDowns

		#region AccessibleChildCount

		/// <summary>
		/// Gets the number of accessible child controls.
		/// </summary>
		protected internal override int AccessibleChildCount
		{
			get
			{ 
				MenuAgentBase agent = this.MenuAgent;

				// A closed menu has no children, even when its agent still holds items from an
				// earlier opening.
				if (this.IsOpen == false)
					return 0;

				int childCount = 0;

				// The bumped tools come before the menu items, and GetAccessibleChild uses the
				// same order, so child indexes stay consistent between the two members.
				if (null != agent && null != agent.BumpedToolsToolbar)
					childCount += agent.BumpedToolsToolbar.Tools.Count;

				if (null != agent)
					childCount += agent.MenuItems.Count;

				return childCount; 
			}
		} 

        #endregion // AccessibleChildCount

        #region ArrowSize [override]

        /// <summary>
        /// Gets the <see cref="ArrowUIElement.ArrowSize"/> of drop-down arrow element.
        /// </summary>
        protected internal override ArrowUIElement.ArrowSize ArrowSize
        {
            get
            {
                // A floating toolbar always uses the medium arrow, whatever the large-image
                // setting is.
                if (this.Toolbar != null && this.Toolbar.IsFloating)
                    return ArrowUIElement.ArrowSize.Medium;

                if (this.UseLargeImagesOnToolbarResolved)
                    return ArrowUIElement.ArrowSize.ExtraLarge;
                else
                    return ArrowUIElement.ArrowSize.Small;
            }
        }

        #endregion ArrowSize [override]

        #region DefaultAccessibleRole [override]

        /// <summary>
        /// Gets the default <see cref="AccessibleRole"/> which describes the dropdown button sub-element.
        /// </summary>
        /// <value>The value of <see cref="AccessibleRole"/>.ButtonMenu.</value>
        /// <remarks>
        /// <para class="note"><b>Note</b>: You can still set custom accessible role using <see cref="DropDownButtonUIElement.AccessibilityObject"/>.AccessibleRole
        /// property of <see cref="DropDownButtonUIElement"/> sub-element. This property only specifies the default value which will be used in case no custom value 
        /// specified.</para>
        /// </remarks>
        protected override AccessibleRole DefaultAccessibleRole
        {
            get { return AccessibleRole.ButtonMenu; }
        }

        #endregion // DefaultAccessibleRole

        #region DefaultDropDownArrowStyle [override]

        /// <summary>
        /// Gets the default <b>DropDownArrowStyle</b> when this tool is instantiated.
        /// </summary>
        protected override DropDownArrowStyle DefaultDropDownArrowStyle
        {
            get { return DropDownArrowStyle.Standard; }
        }

        #endregion // DefaultDropDownArrowStyle

        #region GetAccessibleChild [override]

        /// <summary>
        /// Returns the accessible child at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the child.</param>
        /// <returns>Returns the AccessibleObject instance that represents the requested child.</returns>
        protected internal override AccessibleObject GetAccessibleChild(int index)
        {
            // verify that the menu is opened
			if (this.IsOpen == false)
				return null;

			MenuAgentBase agent = this.MenuAgent;

            // if ribbon is minimized and the menu is set to open for popup the 
            // BumpedToolsToolbar may not exist - in that case skip this step
			if (null != agent && null != agent.BumpedToolsToolbar && index >= 0 && index < agent.BumpedToolsToolbar.Tools.Count)
				return agent.BumpedToolsToolbar.Tools[index].AccessibilityObject;
			else if (null != agent && null != agent.BumpedToolsToolbar)
				index -= agent.BumpedToolsToolbar.Tools.Count;

            // If the menu hasn't actually been opened, the index may not refer to an existing menu item.
			if (null != agent && index >= 0 && index < agent.MenuItems.Count)
                return agent.MenuItems[index].AccessibilityObject;

			// Indexes that are negative or beyond both lists give null rather than throwing.
			return null;
        } 

        #endregion // GetAccessibleChild [override]

        #region KeyTipResolvedInternal [override]

        /// <summary>
        /// Gets the resolved key tip text.
        /// </summary>
		internal override string KeyTipResolvedInternal
		{
			get
			{
                // The key tip always comes from the resource string, whatever the tool's own key
                // tip setting is.
                return Shared.SR.GetString("QuickCustomizeToolKeyTip");
			}
		}   

        #endregion // KeyTipResolvedInternal

        #region OnDeactivate [override]

        /// <summary>
		/// Invoked when the tool should restore its state from when it was last deactivated.
		/// </summary>
		protected internal override void OnDeactivate()
		{
			// The owner elements are dirtied so the button repaints in its inactive state.
			this.DirtyOwnerElements();
		} 

        #endregion // OnDeactivate

        #region RefreshDropDownContents [override]

        /// <summary>
		/// Refreshes the dropdown contents.
		/// </summary>
		protected internal override void RefreshDropDownContents()
		{
			if (null == this.MenuAgent)
				return;

			// Without an agent there is no dropdown to refresh; opening the menu later builds it
			// from current state.
			this.MenuAgent.ReInitialize();
		} 

        #endregion // RefreshDropDownContents

        #region Interface Implementations

        #region IKeyTipContainer

        /// <summary>
        /// Deactivates the container when KeyTips is exited.
        /// </summary>
        void IKeyTipContainer.Deactivate()
        {
            // Close the dropdown when exiting KeyTips.
            this.MenuAgent.CloseDropDown(false, false);
        }

        /// <summary>
		/// Gets the contained keytip providers.
		/// </summary>
		/// <returns>Array of <see cref="IKeyTipProvider"/> instances.</returns>
        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
		{
            // The key tip providers are exactly the bumped tools, and this assumes the agent and
            // its bumped tools toolbar exist at this point. Menu items get no key tips from this
            // container.
            IKeyTipProvider[] result = new IKeyTipProvider[this.MenuAgent.BumpedToolsToolbar.Tools.Count];
            this.MenuAgent.BumpedToolsToolbar.Tools.CopyTo(result, 0);
            return result;
		}  
 
		/// <summary>
		/// Key tips already assigned by the parent container are reused instead of being assigned
		/// again for this container.
		/// </summary>
		bool IKeyTipContainer.ReuseParentKeyTips
		{
			get { return true; }
		}

        #endregion // IKeyTipContainer

        #endregion Interface Implementations

        #region QuickCustomizeToolBaseUiaProviderStub

        internal class QuickCustomizeToolBaseUiaProviderStub : PopupToolBase.PopupToolBaseUiaProviderStub
        {
            internal QuickCustomizeToolBaseUiaProviderStub(PopupToolBase tool)
                : base(tool)
            { }

            protected override string CreateAutomationId()
            {
                // This is a fixed automation ID, so every quick customize tool reports the same
                // ID.
                return "QuickCustomizeTool";
            }

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Button;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                ToolBase t = Tool;
                // Tools of other types, namely the QAT customize menu tool, are cast to that type
                // to get their toolbar.
                if (t is QuickCustomizeToolBase)
                    return ((IProvideUIAutomation)((QuickCustomizeToolBase)t).Toolbar).UIAutomationProvider;
                else
                    return ((IProvideUIAutomation)((QatCustomizeMenuTool)Tool).Toolbar).UIAutomationProvider;
            }
        }
        #endregion QuickCustomizeToolBaseUiaProviderStub

        #region CreateUIAutomationStub [override]

        /// <summary>
        /// For creating the automation stub
        /// </summary>
        protected override Infragistics.Win.UltraWinToolbars.ToolBase.ToolBaseUiaProviderStub CreateUIAutomationStub()
        {
            return new QuickCustomizeToolBaseUiaProviderStub(this);
        }
        #endregion //CreateUIAutomationStub
    }

	#endregion //QuickCustomizeToolBase
}
