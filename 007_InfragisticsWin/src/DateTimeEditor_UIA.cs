/*
 * Exposes the date editor to UI Automation by adding a drop-down button child to the children that
 * the mask-editor stub already reports. The button stub is created on first use and then reused,
 * and elements inside the drop-down button element resolve to it. IsDropDownButtonAligned decides
 * whether the button is present and on which side. First-child, last-child and sibling navigation
 * use that answer to place the button before the base children when it is aligned left, or after
 * them when it is aligned right. When neither side matches, every query falls through to the base
 * stub unchanged.
 */
using System.Linq;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Infragistics.Win
{
    public partial class DateTimeEditor
    {
        #region DateTimeEditorUIAProviderStub

        /// <summary>
        /// UI Automation provider stub used to expose a <see cref="DateTimeEditor"/> in the context of a user interface on which UI Automation can operate.
        /// </summary>
        public class DateTimeEditorUIAProviderStub : EditorWithMaskUIAProviderStub
        {
            /// <summary>
            /// Cached button stub. It is null until DropDownButtonStub is first read, then kept, so
            /// repeated queries return the same provider instance.
            /// </summary>
            private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.DropDownButtonUIAProviderStub dropDownButtonStub;

            #region Constructor

            /// <summary>
            /// Internal, so only code in this assembly, such as the editor's
            /// CreateUIAutomationProvider, builds the stub.
            /// </summary>
            internal DateTimeEditorUIAProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext)
                : base(parent, fragmentRoot, editor, editorOwner, editorOwnerContext) { }

            #endregion // Constructor

            #region DateTimeEditor

            /// <summary>
            /// Typed view of the base Editor; because of the as cast, it yields null when the
            /// editor is some other type.
            /// </summary>
            private DateTimeEditor DateTimeEditor
            {
                get { return this.Editor as DateTimeEditor; }
            }

            #endregion // DateTimeEditor

            #region DropDownButtonStub

            private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.DropDownButtonUIAProviderStub DropDownButtonStub
            {
                get
                {
                    // The stub is built lazily, parented to this stub and given the same fragment
                    // root, so it belongs to the same automation tree.
                    if (null == this.dropDownButtonStub)
                        this.dropDownButtonStub = new EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.DropDownButtonUIAProviderStub(
                            this,
                            this.FragmentRootStub);

                    return this.dropDownButtonStub;
                }
            }

            #endregion // DropDownButtonStub

            #region GetChildProviderFromUIElement

            protected override FragmentUIAProviderStub GetChildProviderFromUIElement(UIElement element)
            {
                // An element whose ancestors include a drop-down button element maps to the single
                // button stub rather than to any child of the base class.
                if (null != element.GetAncestor(typeof(DateTimeEditorDropDownButtonUIElement)))
                    return this.DropDownButtonStub;

                return base.GetChildProviderFromUIElement(element);
            }

            #endregion GetChildProviderFromUIElement           

            #region IsDropDownButtonAligned

            /// <summary>
            /// Gets whether the <see cref="DateTimeEditorDropDownButtonUIElement"/> of the <see cref="DateTimeEditorUIElement"/> is aligned as specified.
            /// </summary>
            /// <param name="alignment">The alignment to inspect.</param>
            /// <returns>True if the element is visible and is aligned as specified.</returns>
            protected bool IsDropDownButtonAligned(ButtonAlignment alignment)
            {
                DateTimeEditor editor = this.DateTimeEditor;

                // Never hides the button whatever the layout, so the element lookup below is
                // skipped.
                if (ButtonDisplayStyle.Never == editor.DropDownButtonDisplayStyle)
                    return false;

                // A button that is not currently displayed has no element and is aligned nowhere.
                UIElement uiElement = this.UIElement;
                if (null == uiElement || null == uiElement.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement)))
                    return false;

                // Example: with style Always, a button element present and alignment Right,
                // IsDropDownButtonAligned(Right) is true and IsDropDownButtonAligned(Left) is
                // false.
                return editor.DropDownButtonAlignment == alignment;
            }
            #endregion // IsDropDownButtonAligned

            #region GetFirstChild

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                // A left-aligned button comes before whatever the base reports as its first child.
                if (this.IsDropDownButtonAligned(ButtonAlignment.Left))
                    return this.DropDownButtonStub.Provider;

                return base.GetFirstChild();
            }

            #endregion // GetFirstChild

            #region GetLastChild

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                // A right-aligned button comes after whatever the base reports as its last child.
                if (this.IsDropDownButtonAligned(ButtonAlignment.Right))
                    return this.DropDownButtonStub.Provider;

                return base.GetLastChild();
            }

            #endregion // GetLastChild

            #region GetChildUIElement

            protected internal override UIElement GetChildUIElement(FragmentUIAProviderStub child)
            {
                // Matching is by type rather than by identity, so any drop-down button stub
                // resolves to the button element under this editor's element, or to null when
                // there is no element.
                if (child is EmbeddableEditorUIAProviderStub.DropDownButtonUIAProviderStub)
                {
                    UIElement uiElement = this.UIElement;

                    return null == uiElement ? null : uiElement.GetDescendant(typeof(DateTimeEditorDropDownButtonUIElement));
                }

                return base.GetChildUIElement(child);
            }
            #endregion // GetChildUIElement

            #region NavigateChildren

            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // Children that are not IEditorChild skip the special case and go straight to base
                // navigation.
                EmbeddableEditorUIAProviderStub.IEditorChild editorChild = childStub as EmbeddableEditorUIAProviderStub.IEditorChild;

                IRawElementProviderFragment result;

                // check for scenarios where we would return null
                if (null != editorChild)
                {
                    EmbeddableEditorUIAProviderStub.EditorChildType childType = editorChild.ChildTypeResolved;
                    switch (childType)
                    {
                        // Since the drop down button may be aligned left or right, 
                        // navigating from it depends on the alignment.
                        //
                        case EmbeddableEditorUIAProviderStub.EditorChildType.DropDownButton:
                            // A left button is the first child: moving forward reaches the base's
                            // first child, and moving backward has nowhere to go.
                            if (this.IsDropDownButtonAligned(ButtonAlignment.Left))
                            {
                                if (forward)
                                    return base.GetFirstChild();
                                else
                                    return null;
                            }
                            else if (this.IsDropDownButtonAligned(ButtonAlignment.Right))
                            {
                                // A right button is the last child: moving backward reaches the
                                // base's last child, and moving forward returns null.
                                if (!forward)
                                    return base.GetLastChild();
                                else
                                    return null;
                            }
                            // A button that is not displayed leaves both checks false, so the base
                            // class navigates from it instead.
                            break;
                    }
                }

                // first ask the base class
                result = base.NavigateChildren(childStub, forward);

                // if the child is null, then return the appropriate child
                if (null == result)
                {
                    // When the base runs off an end, the button fills that slot. Moving forward
                    // past the last base child reaches a right-aligned button, and moving backward
                    // before the first base child reaches a left-aligned one.
                    if (forward)
                    {
                        // When navigating forward, the drop down button is last if aligned right.
                        //
                        if (this.IsDropDownButtonAligned(ButtonAlignment.Right))
                            result = this.DropDownButtonStub.Provider;
                    }
                    else
                    {
                        // When navigating backwards, the drop down button is first if aligned left.
                        //
                        if (this.IsDropDownButtonAligned(ButtonAlignment.Left))
                            result = this.DropDownButtonStub.Provider;
                    }
                }

                return result;
            }
            #endregion // NavigateChildren
        }
        #endregion // DateTimeEditorUIAProviderStub
    }
}
