using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.Pager;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class UltraTaskPaneToolbar
    {
        #region CreateUIAutomationStub

        /// <summary>
        /// Creates the UI automation stub for the toolbar.
        /// </summary>
        /// <param name="element">The element of the toolbar.</param>
        protected override UltraToolbarBase.UltraToolbarBaseUiaProviderStub CreateUIAutomationStub(UIElement element)
        {
            // The stub is built on the inner ToolbarUIElement, which is the header toolbar
            // element, not on the outer task pane element.
            if (element != null)
                element = element.GetDescendant(typeof(ToolbarUIElement));

            return new UltraTaskPaneToolbarUiaProviderStub(element);
        }

        #endregion // CreateUIAutomationStub

        #region UltraTaskPaneToolbarUiaProviderStub

        /// <summary>
        /// UIAutomation support class for UltraTaskPaneToolbar
        /// </summary>
        public class UltraTaskPaneToolbarUiaProviderStub
            : UltraWinToolbars.UltraToolbarBase.UltraToolbarBaseUiaProviderStub
        {
            /// <summary>
            /// <see cref="UltraTaskPaneToolbarUiaProviderStub"/> constructor.
            /// </summary>
            /// <param name="toolbarUIElement">
            /// <see cref="Infragistics.Win.UIElement"/> corresponding to this instance.
            /// </param>
            internal UltraTaskPaneToolbarUiaProviderStub( UIElement toolbarUIElement )
                : base( toolbarUIElement )
            {
            }

            /// <summary>
            /// Gets the <see cref="System.Drawing.Rectangle"/> that represents the object bounds.
            /// </summary>
            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                UIElement toolElement = base.UIElement;

                if ( toolElement != null )
                {
                    // The bounds are those of the inner toolbar element in screen coordinates.
                    // Empty is returned when it is not present.
                    UIElement descendantElement
                        = toolElement.GetDescendant(typeof(ToolbarUIElement));

                    if ( descendantElement != null )
                        return descendantElement.Control.RectangleToScreen(
                            descendantElement.Rect );
                }

                return System.Drawing.Rectangle.Empty;
            }

            /// <summary>
            /// Gets a list of <see cref="IRawElementProviderFragment"/> interface
            /// pointers to a representation of the child UI elements in the order
            /// those elements are listed (displayed) on the toolbar.
            /// </summary>
            protected override System.Collections.Generic.List<Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub>
                GetOrderedChildStubList()
            {
                // Children are only the header toolbar's extra tools, in collection order.
                return GetExtraToolStubs();
            }

            /// <summary>
            /// Returns the parent object of the toolbar.
            /// </summary>
            /// <returns>A System.Windows.Automation.Provider.IRawElementProviderFragment interface
            /// pointer to the parent object, or null if there is none.</returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                // The parent is the automation provider of the owning task pane toolbar's element,
                // or null when it has no element.
                IProvideUIAutomation stubProvider
                    = Toolbar.OwningTaskPaneToolbar.UIElement;

                if ( stubProvider == null )
                    return null;
                else
                    return stubProvider.UIAutomationProvider;
            }

            #region TaskPaneToolbar Property

            /// <summary>
            /// Owning <see cref="UltraTaskPaneToolbar"/>
            /// </summary>
            internal UltraTaskPaneToolbar TaskPaneToolbar
            {
                get { return Toolbar.OwningTaskPaneToolbar; }
            }

            #endregion // TaskPaneToolbar Property

            #region Private Methods

            private System.Collections.Generic.List<FragmentUIAProviderStub>
                GetExtraToolStubs()
            {
                System.Collections.Generic.List<Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub>
                    stubList = new System.Collections.Generic.List<Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub>();

                // Each extra tool's stub is assumed to be a FragmentUIAProviderStub, and the cast
                // throws otherwise.
                foreach ( ToolBase tool in
                    TaskPaneToolbar.HeaderToolbar.ExtraTools )
                    stubList.Add(( Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub )tool.AutomationProviderStub);

                return stubList;
            }
            #endregion // Private Methods
        }
        #endregion // UltraTaskPaneToolbarUiaProviderStub

    }
}
