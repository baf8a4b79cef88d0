/*
 * Implements a masked text editor: an input mask is parsed into sections of display characters,
 * which are converted to and from typed values (dates, whole numbers, floating and decimal
 * numbers, strings) and exposed to UI Automation and MSAA clients. Edit state lives in an EditInfo
 * built lazily for the element being edited and cleared on exit. Most instance members call
 * EnsureInEditMode first and throw otherwise. Static helpers work on any SectionsCollection, and
 * value reads use a clone. Entering edit mode hooks focus events of the owner's control, starts
 * the caret timer and registers the control with AccessibleTextManager.
 */
namespace Infragistics.Win
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Automation.Provider;
    using System.Windows.Automation;
    using Infragistics.Shared;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinMaskedEdit;
    using Infragistics.Win.UIAutomation.Stubs;
    using Infragistics.Win.Touch;

    /// <summary>
    /// A flexible editor that provides input filtering and validation based on a 
    /// <see cref="EditInfo.Mask">mask</see>.
    /// </summary>
    public class EditorWithMask : EmbeddableEditorButtonBase, ICloneable
    {
        #region UIA Provider Stub
        /// <summary>
        /// A UIAutomation Editor Provider for the EmbeddableEditorButtonBase class.
        /// </summary>
        public class EditorWithMaskUIAProviderStub : EmbeddableEditorButtonBase.EmbeddableEditorButtonBaseUIAProviderStub
        {
            #region Private Variables
            /// <summary>
            /// Created on first use by the EditArea property and then kept, so every lookup of the
            /// edit area returns the same provider object instead of a new stub per call.
            /// </summary>
            private EmbeddableEditorUIAProviderStub.EditAreaUIAProviderStub editArea;
            /// <summary>
            /// Created on first use by the SpinButton property and kept for the lifetime of this
            /// provider, so navigation always hands out the same spin-button stub.
            /// </summary>
            private EmbeddableEditorUIAProviderStub.SpinButtonUIAProviderStub spinButton;
            #endregion

            #region Constructor
            /// <summary>
            /// Initializes a new instance of the <see cref="EditorWithMaskUIAProviderStub"/> class
            /// </summary>
            /// <param name="parent">The parent UIAFragmentProvider</param>
            /// <param name="fragmentRoot">The root UIAFragmentProvider at the bottom of the tree of UIAFragmentProviders</param>
            /// <param name="editor">The editor that contains the element</param>
            /// <param name="editorOwner">The owner of the editor element.</param>
            /// <param name="editorOwnerContext">The context of the editor owner.</param>
            internal EditorWithMaskUIAProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext)
                :
                base(parent, fragmentRoot, editor, editorOwner, editorOwnerContext)
            {

            }
            #endregion //Constructor

            #region Overrides
            /// <summary>
            /// Given an element in the parent's collection of UI elements, return the child that
            /// represents that element in the accessibility hierarchy, creating the child first if
            /// necessary.
            /// </summary>
            /// <param name="element">An element in the parent's ChildElements collection.</param>
            /// <returns>The child accessibility fragment corresponding to that element.</returns>
            protected override FragmentUIAProviderStub GetChildProviderFromUIElement(UIElement element)
            {
                //Does the element exist under the edit area?  If so, return the edit area provider.
                if (element.GetAncestor(typeof(MaskedEditUIElement)) != null)
                    return this.EditArea;

                //Does the element fall into the spin button?
                //Get the spinbutton subclass to identify the child.
                if (element.GetAncestor(typeof(EditorWithMaskSpinButtonUIElement)) != null)
                    return this.SpinButton.GetChildProviderFromUIElement(element);


                // Any element that is neither inside the masked edit area nor inside the
                // spin-button element is resolved by the base class.
                return base.GetChildProviderFromUIElement(element);
            }

            /// <summary>
            /// Gets the value indicating what type of control this element is.
            /// </summary>
            /// <returns>The control type value.</returns>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                // The editor as a whole is reported to UI Automation as an edit control, even
                // though it also contains buttons as children.
                return ControlType.Edit;
            }

            /// <summary>
            /// For container fragments, return the first child in the contained collection. For simple fragments, return null.
            /// </summary>
            /// <returns>
            /// The first child in the contained collection, or null.
            /// </returns>
            public override IRawElementProviderFragment GetFirstChild()
            {
                //First child is an editor button on the left if there are any

                if (this.ButtonsLeft.HasButtons)
                    return this.ButtonsLeft.Provider;

                //Next might be a spin button on the left
                if(this.SpinButtonLocationResolved == Infragistics.Win.SpinButtonDisplayStyle.OnLeft)
                    return this.SpinButton.Provider;

                //Can't have a spin and a popup button at the same time, so the
                //first child would be the edit area
                return this.EditArea.Provider;
            }

            /// <summary>
            /// For container fragments, return the last child in the contained collection. For simple fragments, return null.
            /// </summary>
            /// <returns>
            /// The last child in the contained collection, or null.
            /// </returns>
            public override IRawElementProviderFragment GetLastChild()
            {
                //Last child is FIRST a editor button on the right, if any.
                if (this.ButtonsRight.HasButtons)
                    return this.ButtonsRight.Provider;

                //The next candidate would be the spin button
                if (this.SpinButtonLocationResolved == Infragistics.Win.SpinButtonDisplayStyle.OnRight)
                    return this.SpinButton.Provider;

                //After the edit area, the next sibling would be the ink popup button, if necessary
                if (this.ShowInkButtonResolved)
                    return this.InkButton.Provider;

                // Only reached when there are no right buttons, no right-side spin button and no
                // ink button. The child order is left buttons, left spin, edit area, ink button,
                // right spin, right buttons, so here the edit area is last.
                return this.EditArea.Provider;
            }

            /// <summary>
            /// Gets the child UI element of the UI element representing this object in the accessibility hierarchy
            /// </summary>
            /// <param name="child">The child element being retrieved.</param>
            /// <returns>The UI element of the child object.</returns>
            internal protected override UIElement GetChildUIElement(FragmentUIAProviderStub child)
            {
                // The edit-area and spin-button stubs keep no element of their own. Their UI
                // element is found on each call by searching this editor's element tree for the
                // matching element type, and null is returned while no element exists.
                if (child is EditAreaUIAProviderStub)
                {
                    UIElement tmp = this.UIElement;
                    if (tmp != null)
                        return tmp.GetDescendant(typeof(MaskedEditUIElement));
                    return null;
                }

                //The edit has its own UiElement, go find it for spin buttons
                if (child is EditorWithMaskUIAProviderStub.SpinButtonUIAProviderStub)
                {
                    UIElement tmp = this.UIElement;
                    if (tmp != null)
                        return tmp.GetDescendant(typeof(EditorWithMaskSpinButtonUIElement));
                    return null;
                }

                //Nothing special, just return the base implementation.
                return base.GetChildUIElement(child);
            }

            /// <summary>
            /// For fragments contained in a collection, this method gets the sibling of the fragment in either the forward
            /// (next sibling) or backward (previous sibling) direction.
            /// </summary>
            /// <param name="childStub">The child Stub from which to find the sibling.</param>
            /// <param name="forward">True if looking in the forward (next) direction; false if looking in the backward (previous) direction.</param>
            /// <returns>
            /// The previous or next fragment, or null.
            /// </returns>
            public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // Only stubs that report an editor child type take part in this navigation; any
                // other stub falls through to the final null.
                EmbeddableEditorUIAProviderStub.IEditorChild child = childStub as Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.IEditorChild;
                if (child != null)
                {
                    // The sibling order implemented below is left buttons, spin button on the
                    // left, edit area, ink button, spin button on the right, right buttons. Each
                    // case steps over the parts that are absent in the current configuration.
                    switch (child.ChildTypeResolved)
                    {
                        #region ButtonsCollection
                        case EmbeddableEditorUIAProviderStub.EditorChildType.ButtonsCollection:
                            // The cast assumes that a child reporting the ButtonsCollection type
                            // is a buttons-collection stub; any other object would throw
                            // InvalidCastException here.
                            EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub buttonsCollection = (EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub)childStub;
                            switch (buttonsCollection.ButtonSide)
                            {
                                // A buttons collection that is on neither side has no defined
                                // siblings in either direction.
                                case EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub.ButtonCollection.Unknown:
                                    return null;
                                // Nothing precedes the left buttons, so backward navigation from
                                // them yields null and only forward navigation has a target.
                                case EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub.ButtonCollection.Left:
                                    //FORWARD: The element to the 'forward' of the left button collection is either the spin button or the edit area.
                                    if (forward == true)
                                        if(this.SpinButtonLocationResolved == Infragistics.Win.SpinButtonDisplayStyle.OnLeft)
                                            return this.SpinButton.Provider;
                                        else
                                            return this.EditArea.Provider;
                                    else
                                        return null;

                                // Nothing follows the right buttons, so forward navigation from
                                // them yields null and only backward navigation has a target.
                                case EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub.ButtonCollection.Right:
                                    //BACKWARD: The element to the 'backward' of the right button collection is either the spin button, the ink button or the edit area.
                                    if (forward == false)
                                        if(this.SpinButtonLocationResolved == Infragistics.Win.SpinButtonDisplayStyle.OnRight)
                                            return this.SpinButton.Provider;
                                        else if(this.ShowInkButtonResolved)
                                            return this.InkButton.Provider;
                                        else
                                            return this.EditArea.Provider;
                                    else
                                        return null;

                            }
                            // Reached only for a ButtonSide value not handled above; the break
                            // leads to the final null.
                            break;
                        #endregion //ButtonsCollection

                        #region EditArea
                        case EmbeddableEditorUIAProviderStub.EditorChildType.EditArea:
                            //NEXT: Button on Right, SpinButton OnRight, Ink button
                            if (forward == true)
                            {
                                if (this.ShowInkButtonResolved)  //We CAN have both an inkbutton and buttonsright
                                    return this.InkButton.Provider;
                                if (this.SpinButtonLocationResolved == SpinButtonDisplayStyle.OnRight)
                                    return this.SpinButton.Provider;

                                if (this.ButtonsRight.HasButtons)
                                    return this.ButtonsRight.Provider;

                            }
                            //PREVIOUS: Spin on the OnLeft, Button on the Left
                            else
                            {
                                if (this.SpinButtonLocationResolved == Infragistics.Win.SpinButtonDisplayStyle.OnLeft)
                                    return this.SpinButton.Provider;

                                if (this.ButtonsLeft.HasButtons)
                                    return this.ButtonsLeft.Provider;

                            }

                            //If none of those are div, then return null because the edit area is the only child.
                            return null;
                        #endregion //Editarea

                        #region InkButton
                        case EmbeddableEditorUIAProviderStub.EditorChildType.InkButton:
                            //FORWARD: Spin on right, ButtonsRight
                            if (forward == true)
                            {
                                //SpinButton on the right
                                if (this.SpinButtonLocationResolved == Infragistics.Win.SpinButtonDisplayStyle.OnRight)
                                    return this.SpinButton.Provider;

                                //ButtonsRight
                                if (this.ButtonsRight.HasButtons)
                                    return this.ButtonsRight.Provider;
                            }
                            else
                            {
                                //PREVIOUS: Edit Area is the only object left to the left of the inkbutton
                                return this.EditArea.Provider;
                            }
                            //Otherwise, none are defined, so return null
                            return null;
                        #endregion //InkButton

                        #region SpinButton
                        case EmbeddableEditorUIAProviderStub.EditorChildType.SpinButton:
                            //FORWARD: Edit area is always a forward option
                            if (forward == true)
                            {
                                // Forward from a left-side spin button always reaches the edit
                                // area; from a right-side spin button only the right buttons can
                                // follow.
                                if (this.SpinButtonLocationResolved == Infragistics.Win.SpinButtonDisplayStyle.OnLeft)
                                    return this.EditArea.Provider;

                                //If there's a button, return it
                                if (this.ButtonsRight.HasButtons)
                                    return this.ButtonsRight.Provider;

                                //If there's not a button, then there aren't any more children, so return null
                                return null;
                            }

                            //Previous if Spin Button was located on the left
                            if (this.SpinButtonLocationResolved == Infragistics.Win.SpinButtonDisplayStyle.OnLeft)
                            {
                                //If there's a button, return it
                                if (this.ButtonsLeft.HasButtons)
                                    return this.ButtonsLeft.Provider;
                                //If there's not a button, then there aren't any more children, so return null
                                return null;
                            }
                            //Previous is if the spin was located on the right side
                            if (this.ShowInkButtonResolved)
                                return this.InkButton.Provider;
                            // A right-side spin button comes after the ink button when one is
                            // shown, otherwise directly after the edit area.
                            return this.EditArea.Provider;

                        #endregion //SpinButton

                    }
                }

                // Reached for stubs that are not editor children, or for a buttons collection
                // whose side matched no case.
                return null;
            }
            #endregion //Overrides

            #region Private Methods

            /// <summary>
            /// Lazily created edit-area stub parented to this provider and sharing its fragment
            /// root; the same instance is returned on every later access.
            /// </summary>
            private EmbeddableEditorUIAProviderStub.EditAreaUIAProviderStub EditArea
            {
                get
                {
                    if (this.editArea == null)
                        this.editArea = new EmbeddableEditorUIAProviderStub.EditAreaUIAProviderStub(this, base.FragmentRootStub);
                    return this.editArea;
                }
            }

            /// <summary>
            /// Lazily created spin-button stub, parented like the edit area and reused on every
            /// access.
            /// </summary>
            private Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.SpinButtonUIAProviderStub SpinButton
            {
                get
                {
                    if (this.spinButton == null)
                        this.spinButton = new EmbeddableEditorUIAProviderStub.SpinButtonUIAProviderStub(this, base.FragmentRootStub);
                    return this.spinButton;
                }
            }

            /// <summary>
            /// The spin position comes from the editor's SpinButtonDisplayStyle. If the editor is
            /// not an EditorWithMask, None is reported and no spin button appears in the navigation
            /// order.
            /// </summary>
            private SpinButtonDisplayStyle SpinButtonLocationResolved
            {
                get
                {
                    EditorWithMask editor = this.Editor as EditorWithMask;
                    if (editor == null)
                        return SpinButtonDisplayStyle.None;
                    return editor.SpinButtonDisplayStyle;
                }
            }

            #endregion //Private Methods
        }//EditorWithMaskUIAProviderStub
        #endregion //UIA Provider Stub

        #region Nested Class for AccessibleObject

        /// <summary>
        /// Provides information that makes a control usable by accessibility aids.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note</b>: While editors can participate in accessibility, it is a best practice to only enable their accessibility when at least one accessibility aid is present. An <see cref="UltraWinAccessibility"/> component exists for this purpose and should be used in conjunction with UltraWinEditors to provide accessible applications.</para>
        /// </remarks>
        /// <seealso cref="UltraWinAccessibility"/>
        /// <seealso cref="Control.AccessibilityObject"/>
        protected class EditorWithMaskAccessibleObject : EmbeddableEditorButtonBase.EditorWithButtonsAccessibleObject
        {
            #region Private Variables

            /// <summary>
            /// The child accessible objects are created on first access by the matching properties
            /// and kept here, so GetChildUIElement can recognise a child by reference.
            /// </summary>
            private EditorWithMaskSpinButtonAccessibleObject spinButton;
            private EmbeddableEditorBase.EmbeddableEditorAccessibleObject.InkPopupButtonAccessibleObject inkButton;
            private MaskEditAreaAccessibleObject editArea;

            #endregion // Private Variables

            #region Constructors

            /// <summary>
            /// Initializes a new instance of <see cref="EmbeddableEditorBase.EmbeddableEditorAccessibleObject"/>.
            /// </summary>
            /// <param name="parent">AccessibilityObject that is the parent of this object.</param>
            /// <param name="editor">The editor.</param>
            /// <param name="owner">The owner of the element associated with this object in the accessibility hierarchy.</param>
            /// <param name="ownerContext">The context of the owner of the element associated with this object in the accessibility hierarchy.</param>
            public EditorWithMaskAccessibleObject(AccessibleObject parent, EditorWithMask editor, EmbeddableEditorOwnerBase owner, object ownerContext)
                : base(parent, editor, owner, ownerContext)
            {
            }

            #endregion // Constructors

            #region Base class overrides

            /// <summary>
            /// Gets a description of the standard user interface element owned by the object.
            /// </summary>
            /// <value>One of the <see cref="System.Windows.Forms.AccessibleRole"/> values, indicating the form of the user interface for the object.</value>
            public override AccessibleRole Role
            {
                get
                {
                    // The editor as a whole is reported with the Text role, like the edit area and
                    // each character.
                    return AccessibleRole.Text;
                }
            }

            /// <summary>
            ///	Returns the accessibility object of a child of the object based on the specified index.
            /// </summary>
            /// <param name="index">The zero-based index of the child element.</param>
            /// <returns>The child element corresponding to the specified index.</returns>
            public override AccessibleObject GetChild(int index)
            {
                // Children are indexed in the order left buttons, spin button when OnLeft, the
                // base class's children, edit area, spin button otherwise, ink button, right
                // buttons; index is reduced by the size of each block it passes.
                if (index < this.ButtonLeftCount)
                    return this.GetEditorButtonLeft(index);

                index -= this.ButtonLeftCount;

                // Only OnLeft puts the spin slot before the base children. Every other style, None
                // included, gets the slot after the edit area, so a spin slot exists even when no
                // spin button is shown.
                bool spinButtonsUsed = ((EditorWithMask)this.Editor).SpinButtonDisplayStyle == SpinButtonDisplayStyle.OnLeft;
                if (spinButtonsUsed && index == 0)
                    return this.SpinButton;

                if (spinButtonsUsed)
                    index--;

                // Example: one left button, no base children, spin on the right and two right
                // buttons map indexes 0 to 5 to left button, edit area, spin, ink, right button 0
                // and right button 1.
                int labelCount = base.GetChildCount();

                if (index < labelCount)
                    return base.GetChild(index);

                index -= labelCount;

                // The edit area always has a slot, directly after the base class's children.
                if (index == 0)
                    return this.EditArea;

                index--;

                if (!spinButtonsUsed && index == 0)
                    return this.SpinButton;

                if (!spinButtonsUsed)
                    index--;

                // The ink slot is always present, whether or not the ink button is shown.
                if (index == 0)
                    return this.InkButton;

                index--;

                if (index < this.ButtonRightCount)
                    return this.GetEditorButtonRight(index);

                // Indexes past the last right button return null.
                return null;
            }

            /// <summary>
            /// Returns the number of children belonging to an accessible object.
            /// </summary>
            /// <returns>The number of children belonging to an accessible object.</returns>
            public override int GetChildCount()
            {
                // The constant 3 counts the edit area, spin and ink slots that GetChild always
                // reserves; for the example above this gives 0 + 3 + 1 + 2 = 6.
                return base.GetChildCount() + 3 + this.ButtonLeftCount + ButtonRightCount;
            }

            /// <summary>
            /// Gets the child UI element of the UI element representing this object in the accessibility hierarchy
            /// </summary>
            /// <param name="child">The child element being retrieved.</param>           
            /// <returns>The UI element of the child object.</returns>
            protected internal override UIElement GetChildUIElement(AccessibleObjectWrapper child)
            {
                // A child is recognised by reference against the lazily created fields. A field
                // never created cannot match, and the UI element is found by searching for the
                // matching element type.
                if (this.spinButton != null && this.spinButton == child)
                {
                    UIElement tmp = this.UIElement;
                    if (tmp != null)
                        return tmp.GetDescendant(typeof(EditorWithMaskSpinButtonUIElement));
                    return null;
                }

                if (this.editArea != null && this.editArea == child)
                {
                    UIElement tmp = this.UIElement;
                    if (tmp != null)
                        return tmp.GetDescendant(typeof(MaskedEditUIElement));
                    return null;
                }

                return base.GetChildUIElement(child);
            }

            /// <summary>
            /// Gets a value indicating the currently selected child.
            /// </summary>
            /// <returns></returns>
            /// <remarks>
            /// <para class="note"><b>Note:</b> If the object itself is selected this method returns the object itself.</para>
            /// <para class="note"><b>Note:</b> If a child object within the object is selected the object's UI element gets the 
            /// focus and this method returns an <see cref="System.Windows.Forms.AccessibleObject">AccessibleObject</see> which 
            /// reports itself as being selected. In most the objects within this control is child objects are <b>not</b> 
            /// actual UI elements and therefore cannot be given the focus.</para>	 
            /// </remarks>
            public override AccessibleObject GetSelected()
            {
                // Selection is delegated to the edit area, which reports either its selected-text
                // object or the character at the caret.
                return this.EditArea.GetSelected();
            }

            #endregion // Base class overrides

            #region Private/Internal Properties

            /// <summary>
            /// The properties hold wrapper objects in the fields and return each wrapper's
            /// AccessibleObject, so the wrapper stays available for reference comparison in
            /// GetChildUIElement.
            /// </summary>
            private AccessibleObject SpinButton
            {
                get
                {
                    if (this.spinButton == null)
                        this.spinButton = new EditorWithMaskSpinButtonAccessibleObject(this);

                    return this.spinButton.AccessibleObject;
                }
            }

            /// <summary>
            /// The ink object is created even when no ink button is displayed, because GetChild
            /// always reserves its slot.
            /// </summary>
            private AccessibleObject InkButton
            {
                get
                {
                    if (this.inkButton == null)
                        this.inkButton = new Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorAccessibleObject.InkPopupButtonAccessibleObject(this);

                    return this.inkButton.AccessibleObject;
                }
            }

            /// <summary>
            /// Lazily created edit area whose children are the display characters and, for longer
            /// selections, the selected-text object.
            /// </summary>
            private AccessibleObject EditArea
            {
                get
                {
                    if (this.editArea == null)
                        this.editArea = new MaskEditAreaAccessibleObject(this);

                    return this.editArea.AccessibleObject;
                }
            }

            #endregion // Private/Internal Properties

            #region Accessible Subclasses 

            #region SpinButton

            /// <summary>
            /// An accessible object corresponding to a spin button contained in a mask edit.
            /// </summary>
            protected class EditorWithMaskSpinButtonAccessibleObject : Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorAccessibleObject.SpinButtonAccessibleObject
            {
                #region Constructors

                /// <summary>
                /// Initializes a new instance of <see cref="EditorWithMaskSpinButtonAccessibleObject">EditorWithMaskSpinButtonAccessibleObject</see>.
                /// </summary>
                /// <param name="parent">No documentation available.</param>
                public EditorWithMaskSpinButtonAccessibleObject(Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent)
                    : base(parent)
                {
                }

                #endregion // Constructors

                #region Base class overrides

                /// <summary>
                /// Increments or decrements the value of the mask.
                /// </summary>
                /// <param name="increment">True to increment, false to decrement</param>
                protected internal override void DoDefaultAction(bool increment)
                {
                    // Spinning needs the editor in edit mode; if entering edit mode fails the
                    // action does nothing.
                    EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent = this.InternalParent;
                    if (!parent.EnterEditMode())
                        return;

                    // The spin is applied to the EditInfo of the editor being edited; an editor of
                    // another type is ignored.
                    EditorWithMask editor = parent.Editor as EditorWithMask;
                    if (editor != null)
                        editor.EditInfo.Spin(increment, false, true);
                }

                /// <summary>
                /// Returns whether or not a spin will be successful for a given direction.
                /// </summary>
                /// <param name="increment">True to increment, false to decrement</param>
                /// <returns>True if the value can be incremented/decremented</returns>
                protected internal override bool CanSpin(bool increment)
                {
                    EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent = this.InternalParent;
                    // Outside edit mode spinning is reported as possible, since DoDefaultAction
                    // enters edit mode before spinning. Only in edit mode is the EditInfo asked
                    // whether the direction can spin.
                    if(!parent.IsInEditMode)
                        return true;

                    EditorWithMask editor = parent.Editor as EditorWithMask;
                    return editor != null && editor.EditInfo.CanSpin(increment);
                }

                /// <summary>
                /// Gets the <see cref="UIElement"/> corresponding to the the increment or decrement button of the associated object.
                /// </summary>
                /// <param name="increment">if true, the decrement button is returned; otherwise the increment button is returned.</param>                
                /// <returns>The <see cref="UIElement"/> corresponding to the increment or decrement button of the associated object.</returns>
                protected internal override UIElement GetSpinElement(bool increment)
                {
                    // Searches the editor's element for the spin-button element and returns its
                    // scroll button whose direction is Up for an increment and Down for a
                    // decrement; null when the element or the button is missing.
                    EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent = this.InternalParent;
                    EmbeddableUIElementBase elem = parent.UIElement;
                    if (elem != null)
                    {
                        EditorWithMaskSpinButtonUIElement spinElem = elem.GetDescendant(typeof(EditorWithMaskSpinButtonUIElement)) as EditorWithMaskSpinButtonUIElement;
                        if (spinElem != null)
                        {
                            foreach (UIElement subElem in spinElem.ChildElements)
                            {
                                if (subElem is EditorWithMaskSpinScrollButtonUIElement)
                                {
                                    EditorWithMaskSpinScrollButtonUIElement scrollButton = subElem as EditorWithMaskSpinScrollButtonUIElement;
                                    if (increment && scrollButton.Direction == ScrollButton.Up)
                                        return scrollButton;
                                    else if (!increment && scrollButton.Direction == ScrollButton.Down)
                                        return scrollButton;
                                }
                            }
                        }
                    }
                    return null;
                }

                #endregion // Base class overrides
            }

            #endregion // SpinButton

            #region MaskEditAreaAccessibleObject


            /// <summary>
            /// An AccessibleObject corresponding to the editable area of an EditorWithMask.
            /// </summary>
            protected class MaskEditAreaAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject.EditorChildAccessibleObject
            {
                #region Private Variables

                /// <summary>
                /// Accessible objects per display-character index, grown with null entries on
                /// demand by GetChild and filled lazily, so each index keeps one object.
                /// </summary>
                private List<AccessibleObject> displayChars;
                /// <summary>
                /// Represents a selection longer than one character; created on first use and then
                /// reused.
                /// </summary>
                private SelectedTextAccessibleObject selectedText;

                #endregion // Private Variables

                #region Constructor

                /// <summary>
                /// Initializes a new instance of <see cref="EmbeddableEditorBase.EmbeddableEditorAccessibleObject.EditorChildAccessibleObject">EmbeddableEditorAccessibleObject.EditorChildAccessibleObject</see>.
                /// </summary>
                /// <param name="parent">No documentation available.</param>
                public MaskEditAreaAccessibleObject(EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent)                    
                    : base(parent)
                {
                }

                #endregion // Constructor

                #region Private Members

                /// <summary>
                /// Null when the parent's editor is not an EditorWithMask.
                /// </summary>
                private EditorWithMask MaskEdit
                {
                    get
                    {
                        return this.InternalParent.Editor as EditorWithMask;
                    }
                }

                private SelectedTextAccessibleObject SelectedText
                {
                    get 
                    {
                        if (this.selectedText == null)
                            this.selectedText = new SelectedTextAccessibleObject(this);

                        return this.selectedText;
                    }
                }

                #endregion // Private Members

                #region Base class overrides

                /// <summary>
                ///	Returns the accessibility object of a child of the object based on the specified index.
                /// </summary>
                /// <param name="index">The zero-based index of the child element.</param>
                /// <returns>The child element corresponding to the specified index.</returns>
                public override AccessibleObject GetChild(int index)
                {
                    // Children exist only while in edit mode; outside it the area reports none.
                    if (this.InternalParent.IsInEditMode)
                    {
                        EditorWithMask maskEdit = this.MaskEdit;
                        EditInfo editInfo = maskEdit.EditInfo;

                        // With more than one character selected, the selected-text object takes
                        // child index 0 and every character moves up by one; for a selection of 3,
                        // child 2 is display character 1.
                        if (editInfo.SelectionLength > 1)
                        {
                            if (index == 0)
                                return this.SelectedText.AccessibleObject;

                            index--;
                        }

                        if (maskEdit != null)
                        {
                            int displayCharCount = editInfo.GetTotalNumberOfDisplayChars();
                            // Only indexes greater than the character count are rejected, so an
                            // index equal to the count, the position after the last character,
                            // still produces an object.
                            if (index > displayCharCount)
                                return null;

                            if (this.displayChars == null)
                                this.displayChars = new List<AccessibleObject>(displayCharCount);

                            // Pads the cache with nulls up to the requested index; a cache of 2
                            // entries asked for index 4 gets entries 2, 3 and 4 added.
                            for (int i = this.displayChars.Count; i <= index; i++)
                                this.displayChars.Add(null);

                            // Once created, the object for an index is kept, so repeated calls
                            // return the same accessible object.
                            if (this.displayChars[index] == null)
                                this.displayChars[index] = new DisplayCharacterAccessibleObject(this, index).AccessibleObject;

                            return this.displayChars[index];
                        }
                    }
                    return null;
                }

                /// <summary>
                /// Returns the number of children belonging to an accessible object.
                /// </summary>
                /// <returns>The number of children belonging to an accessible object.</returns>
                public override int GetChildCount()
                {
                    // Mirrors GetChild: no children outside edit mode or without a masked editor.
                    if (!this.InternalParent.IsInEditMode)
                        return 0;

                    EditorWithMask edit = this.InternalParent.Editor as EditorWithMask;
                    if (edit == null)
                        return 0;

                    EditInfo editInfo = edit.EditInfo;

                    int count = editInfo.GetTotalNumberOfDisplayChars();

                    // The extra child is the selected-text object placed at index 0.
                    if (editInfo.SelectionLength > 1)
                        count++;

                    return count;
                }

                /// <summary>
                /// Gets a description of the standard user interface element owned by the object.
                /// </summary>
                /// <value>One of the <see cref="System.Windows.Forms.AccessibleRole"/> values, indicating the form of the user interface for the object.</value>
                public override AccessibleRole Role
                {
                    get
                    {
                        return AccessibleRole.Text;
                    }
                }

                /// <summary>
                /// Value of this object - the text currently displayed in the mask edit area.
                /// </summary>
                public override string Value
                {
                    get 
                    {
                        // Reads and writes go to the parent, so the edit area exposes the same
                        // value as the whole editor.
                        return this.Parent.Value;
                    }
                    set
                    {
                        this.Parent.Value = value;
                    }
                }

                /// <summary>
                /// Gets the state of the accessible object.
                /// </summary>
                /// <value>One of the <see cref="System.Windows.Forms.AccessibleStates"/> values.</value>
                public override System.Windows.Forms.AccessibleStates State
                {
                    get
                    {
                        AccessibleStates states = AccessibleStates.None;

                        UIElement uiElement = this.UIElement;

                        // A missing element, or one clipped to zero size, is reported as
                        // invisible; no other state flag is set here.
                        if (uiElement == null || uiElement.ClipRect.Size.IsEmpty)
                            states |= AccessibleStates.Invisible;

						return states;
                    }
                }

                /// <summary>
                /// Name of the object.
                /// </summary>
                public override string Name
                {
                    // A name assigned through the base class wins; otherwise a localized default
                    // for the text area is used.
                    get { return base.Name ?? Infragistics.Shared.SR.GetString("AccessibleNameMaskedEditTextArea"); }
                    set { base.Name = value; }
                }

                /// <summary>
                /// Returns child object currently selected, if any.
                /// </summary>
                /// <returns>A child object that is selected.</returns>
                public override AccessibleObject GetSelected()
                {
                    // Nothing is reported as selected unless the parent can hold a focused item;
                    // the cast expects the parent to be an EditorWithMaskAccessibleObject.
                    if (!((EditorWithMaskAccessibleObject)this.InternalParent).CanContainFocusedItem())
                        return null;

                    EditInfo editInfo = this.MaskEdit.EditInfo;

                    // For a caret or a one-character selection the child at SelectionStart is
                    // reported, clamped to the child count; a longer selection reports the
                    // selected-text object instead.
                    if (editInfo.SelectionLength <= 1)
                    {
                        int maxIndex = this.GetChildCount();
                        int selStart = editInfo.SelectionStart;

                        // When the caret is after the last character, GetChild(maxIndex) still
                        // returns an object for that end position.
                        if (selStart >= maxIndex)
                            return this.GetChild(maxIndex);

                        return this.GetChild(selStart);
                    }
                    
                    return this.SelectedText.AccessibleObject;
                }

                #endregion // Base class overrides

				#region Private nested class DisplayCharacterAccessibleObject

				/// <summary>
                /// Accessible object corresponding to non-double byte character contained in UltraTextEditor.
                /// </summary>
                protected class DisplayCharacterAccessibleObject : AccessibleObjectWrapper
                {
                    #region Private Variables

                    /// <summary>
                    /// Absolute display-character position across all sections. It is fixed at
                    /// creation, while the character it refers to is looked up again on every use.
                    /// </summary>
                    private int index;
                    private MaskEditAreaAccessibleObject parent;

                    #endregion // Private Variables

                    #region Constructors

                    /// <summary>
                    /// Initializes a new instance of <see cref="DisplayCharacterAccessibleObject"/>.
                    /// </summary>
                    /// <param name="parent">No documentation available.</param>
                    /// <param name="index">No documentation available.</param>
                    public DisplayCharacterAccessibleObject(MaskEditAreaAccessibleObject parent, int index)
                    {
                        this.parent = parent;
                        this.index = index;
                    }

                    #endregion // Constructors

                    #region Private Members

                    /// <summary>
                    /// Resolved live from the current EditInfo, so the object follows whatever
                    /// character is now at this index; it can be null at the end position.
                    /// </summary>
                    private DisplayCharBase Character
                    {
                        get
                        {
                            return this.parent.MaskEdit.EditInfo.GetDisplayCharAtPosition(this.index);
                        }
                    }

                    /// <summary>
                    /// The character's UI element is the DisplayCharUIElement descendant whose
                    /// context is this character; null when the edit area has no element.
                    /// </summary>
                    private UIElement GetUIElement()
                    {
                        UIElement uiElement = this.parent.UIElement;
                        if (uiElement == null)
                            return null;

                        return uiElement.GetDescendant(typeof(DisplayCharUIElement), this.Character);
                    }
                    #endregion // Private Members

                    #region Base class overrides

                    /// <summary>
                    /// Returns the control to marshal InvokeRequired and Invoke calls through.
                    /// </summary>
                    protected override Control GetMarshallingControl()
                    {
                        // Calls are marshalled through the same control as the parent edit area.
                        return this.parent.GetMarshallingControl();
                    }

                    /// <summary>
                    /// Gets a description of the standard user interface element owned by the object.
                    /// </summary>
                    /// <value>One of the <see cref="System.Windows.Forms.AccessibleRole"/> values, indicating the form of the user interface for the object.</value>
                    public override AccessibleRole Role
                    {
                        get
                        {
                            return AccessibleRole.Text;
                        }
                    }

                    /// <summary>
                    /// Value of this object - the text currently displayed.
                    /// </summary>
                    public override string Value
                    {
                        get
                        {
                            // The value is the single character at this index; when no character
                            // exists the base value is used.
                            DisplayCharBase dispChar = this.Character;
                            if (dispChar != null)
                                return new string(dispChar.Char, 1);

                            return base.Value;
                        }
                        set
                        {
                            base.Value = value;
                        }
                    }

                    /// <summary>
                    /// Gets the state of the accessible object.
                    /// </summary>
                    /// <value>One of the <see cref="System.Windows.Forms.AccessibleStates"/> values.</value>
                    public override AccessibleStates State
                    {
                        get 
                        {
                            // Every character is selectable; Invisible is added from the element's
                            // clip size and Selected from the character's own IsSelected flag.
                            AccessibleStates states = AccessibleStates.Selectable;

                            UIElement uiElement = this.GetUIElement();
                            if (uiElement == null || uiElement.ClipRect.Size.IsEmpty)
                                states |= AccessibleStates.Invisible;

                            DisplayCharBase dispChar = this.Character;
                            if (dispChar != null && dispChar.IsSelected)
                                states |= AccessibleStates.Selected;

							return states;
                        }
                    }

                    /// <summary>
                    /// Location of the object.
                    /// </summary>
                    /// <value>A System.Drawing.Rectangle in screen coordinates representing the boundaries of this AccessibleObject.</value>
                    public override Rectangle Bounds
                    {
                        get 
                        {
                            // Bounds are the element rectangle converted to screen coordinates, or
                            // Empty when there is no element or its control is disposed or
                            // disposing.
                            UIElement uiElement = this.GetUIElement();
                            if (uiElement != null)
                            {
                                Control control = uiElement.Control;
                                if (control != null && !control.IsDisposed && !control.Disposing)
                                    return control.RectangleToScreen(uiElement.Rect);
                            }

                            return System.Drawing.Rectangle.Empty;
                        }
                    }

                    /// <summary>
                    /// Parent of this object.
                    /// </summary>
                    public override AccessibleObject Parent
                    {
                        get
                        {
                            return this.parent.AccessibleObject;
                        }
                    }

                    /// <summary>
                    /// Navigate to another accessible object.
                    /// </summary>
                    /// <param name="navdir">One of <see cref="System.Windows.Forms.AccessibleNavigation">AccessibleNavigation</see> values.</param>
                    /// <returns>An <see cref="System.Windows.Forms.AccessibleObject">AccessibleObject</see> representing the new object being navigated to.</returns>
                    public override AccessibleObject Navigate(AccessibleNavigation navdir)
                    {
                        // Up and Down return null because the text is a single line.
                        switch (navdir)
                        {
                            // down/up has no meaning for the text
                            case AccessibleNavigation.Up:
                            case AccessibleNavigation.Down:
                                return null;

                            // previous item has no meaning for the first element             
                            case AccessibleNavigation.Left:
                            case AccessibleNavigation.Previous:
                                // At index 0 the previous object is child 0 only when that child
                                // is not this object, which is the case when the selected-text
                                // object occupies slot 0.
                                if (this.index == 0)
                                {
                                    if (this.parent.GetChild(0) == this.AccessibleObject)
                                        return null;

                                    return this.parent.GetChild(0);
                                }
                                else
                                    return this.parent.GetChild(this.index - 1);

                            // next item has no meaning for the last element
                            case AccessibleNavigation.Right:
                            case AccessibleNavigation.Next:
                                // Next returns null for the last character. Otherwise the next
                                // character is child index + 1 when there is no selected-text
                                // child, or child index + 2 when slot 0 is taken by it.
                                int displayCharCount = this.parent.MaskEdit.EditInfo.GetTotalNumberOfDisplayChars();
                                if (this.index == displayCharCount - 1)
                                    return null;

                                if (displayCharCount == this.parent.GetChildCount())
                                    return this.parent.GetChild(this.index + 1);

                                return this.parent.GetChild(this.index + 2);
                        }
                        // Other directions, such as FirstChild or LastChild, are left to the base
                        // class.
                        return base.Navigate(navdir);
                    }

                    /// <summary>
                    /// Selects this object and possibly others, depending on the selection flags.
                    /// </summary>
                    /// <param name="flags">One of <see cref="System.Windows.Forms.AccessibleSelection">AccessibleSelection</see> values.</param>
                    public override void Select(AccessibleSelection flags)
                    {
                        // Each case turns accessibility selection flags into caret and selection
                        // changes on the EditInfo of the masked editor.
                        EditorWithMask edit = this.parent.MaskEdit;

                        switch (flags)
                        {
                            // select takes focus
                            case AccessibleSelection.TakeFocus:
                            // Taking focus, alone or with take or add selection, moves the caret
                            // just after this character with an empty selection through
                            // Select(index + 1, 0).
                            case AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection:
                            case AccessibleSelection.TakeFocus | AccessibleSelection.AddSelection:
                                edit.EditInfo.Select(this.index + 1, 0);
                                break;

                            // select clears all selections, then selects this
                            case AccessibleSelection.TakeSelection:
                            // Take or add selection without focus selects exactly this character
                            // with Select(index, 1).
                            case AccessibleSelection.AddSelection:
                                edit.EditInfo.Select(this.index, 1);
                                break;

                            // remove selection
                            case AccessibleSelection.RemoveSelection:
                            case AccessibleSelection.TakeFocus | AccessibleSelection.RemoveSelection:
                                // Removing selection from an unselected character changes nothing
                                // unless focus is also taken, in which case the caret moves after
                                // it.
                                bool reselect = (flags & AccessibleSelection.TakeFocus) != 0;
                                bool selected = this.Character.IsSelected;

                                if (!selected)
                                {
                                    if (reselect)
                                        edit.EditInfo.Select(this.index + 1, 0);
                                }
                                else if (selected && edit.EditInfo.SelectionLength == 1)
                                {
                                    // When this character is the whole selection, the selection
                                    // collapses to a caret just after it.
                                    edit.EditInfo.Select(this.index + 1, 0);
                                }
                                else
                                {
                                    // Otherwise the selection is shrunk toward the pivot so that
                                    // it no longer reaches this character, and the caret is placed
                                    // on this character's side.
                                    int pivotPos = edit.EditInfo.PivotPosition;

                                    // if the pivot is on the left then the display char must be on the right of it
                                    // otherwise the acc guys give an exception with the required direction
                                    if (pivotPos < this.index)
                                    {
                                        edit.EditInfo.SelectionLength = this.index - pivotPos - 1;
                                        edit.EditInfo.CaretPosition = this.index;
                                    }
                                    else
                                    {
                                        // With the pivot at or right of this character, the
                                        // selection is rebuilt from just after the character up to
                                        // the pivot, and pivot and caret are written back after
                                        // Select.
                                        int caretPos = this.index + 1;
                                        edit.EditInfo.Select(caretPos, pivotPos - caretPos);
                                        edit.EditInfo.PivotPosition = pivotPos;
                                        edit.EditInfo.CaretPosition = caretPos;
                                    }
                                }
                                break;

                            // extend selection to this
                            case AccessibleSelection.ExtendSelection:
                            case AccessibleSelection.TakeFocus | AccessibleSelection.ExtendSelection:
                                // Extending keeps the pivot as the fixed end and stretches the
                                // selection to include this character.
                                int pivot = edit.EditInfo.PivotPosition;
                                bool takeFocus = (flags & AccessibleSelection.TakeFocus) != 0;

                                if (pivot > this.index)
                                {
                                    // Pivot to the right: select from this character through the
                                    // pivot; with pivot 6 and index 3, Select(3, 4) covers
                                    // characters 3 to 6 and the caret sits at 3.
                                    edit.EditInfo.Select(this.index, pivot - this.index + 1);
                                    edit.EditInfo.CaretPosition = this.index;
                                }
                                else
                                {
                                    // Pivot at or left of this character: the selection keeps its
                                    // start and grows to end on this character, with the caret
                                    // just after it; start 2 and index 5 give length 4.
                                    edit.EditInfo.SelectionLength = this.index - edit.EditInfo.SelectionStart + 1;
                                    edit.EditInfo.CaretPosition = this.index + 1;
                                }

                                // The saved pivot is written back after the selection calls.
                                edit.EditInfo.PivotPosition = pivot;
                                break;
                        }
                    }

                    /// <summary>
                    /// Name of the object.
                    /// </summary>
                    public override string Name
                    {
                        // A name assigned through the base class wins; otherwise a localized
                        // default for a single masked character is used.
                        get { return base.Name ?? Infragistics.Shared.SR.GetString("AccessibleNameMaskedEditCharacter"); }
                        set { base.Name = value; }
                    }
                    
                    #endregion // Base class overrides
                }

				#endregion Private nested class DisplayCharacterAccessibleObject

				#region Private nested class SelectedTextAccessibleObject

				/// <summary>
                /// Accessible object corresponding to a selected text contained in UltraTextEditor.
                /// </summary>
                protected class SelectedTextAccessibleObject : AccessibleObjectWrapper
                {
                    #region Private Variables

                    private MaskEditAreaAccessibleObject parent;

                    #endregion // Private Variables

                    #region Constructors

                    /// <summary>
                    /// Initializes a new instance of <see cref="DisplayCharacterAccessibleObject"/>.
                    /// </summary>
                    /// <param name="parent">The parent <see cref="MaskEditAreaAccessibleObject">edit area</see>.</param>
                    public SelectedTextAccessibleObject(MaskEditAreaAccessibleObject parent)
                    {
                        this.parent = parent;
                    }

                    #endregion // Constructors

                    #region Base class overrides

                    /// <summary>
                    /// Returns the control to marshal InvokeRequired and Invoke calls through.
                    /// </summary>
                    protected override Control GetMarshallingControl()
                    {
                        // Calls are marshalled through the same control as the parent edit area.
                        return this.parent.GetMarshallingControl();
                    }

                    /// <summary>
                    /// Gets a description of the standard user interface element owned by the object.
                    /// </summary>
                    /// <value>One of the <see cref="System.Windows.Forms.AccessibleRole"/> values.</value>
                    public override AccessibleRole Role
                    {
                        get
                        {
                            return AccessibleRole.Text;
                        }
                    }

                    /// <summary>
                    /// Parent of this object.
                    /// </summary>
                    public override AccessibleObject Parent
                    {
                        get
                        {
                            return this.parent.AccessibleObject;
                        }
                    }

                    /// <summary>
                    /// Name of the object.
                    /// </summary>
                    public override string Name
                    {
                        // A name assigned through the base class wins; otherwise a localized
                        // default for the selected text is used.
                        get { return base.Name ?? Infragistics.Shared.SR.GetString("AccessibleNameMaskedEditSelectedText"); }
                        set { base.Name = value; }
                    }

                    /// <summary>
                    /// Gets the state of the accessible object.
                    /// </summary>
                    /// <value>One of the <see cref="System.Windows.Forms.AccessibleStates"/> values.</value>
                    public override AccessibleStates State
                    {
                        get 
                        {
                            // Always reported as selected and selectable, since this object is
                            // only a child while more than one character is selected.
                            AccessibleStates states = AccessibleStates.Selected | AccessibleStates.Selectable;
                            
                            return states;
                        }
                    }

                    /// <summary>
                    /// Selects this object and possibly others, depending on the selection flags.
                    /// </summary>
                    /// <param name="flags">One of <see cref="System.Windows.Forms.AccessibleSelection">AccessibleSelection</see> values.</param>
                    public override void Select(AccessibleSelection flags)
                    {
                        // Only the RemoveSelection flag has an effect: it sets the selection
                        // length to zero; all other flags are ignored.
                        if ((flags & AccessibleSelection.RemoveSelection) != 0)
                        {
                            EditorWithMask edit = this.parent.MaskEdit;
                            edit.EditInfo.SelectionLength = 0;
                        }
                    }

                    /// <summary>
                    /// Location of the object.
                    /// </summary>
                    public override Rectangle Bounds
                    {
                        get 
                        {
                            EditInfo editInfo = this.parent.MaskEdit.EditInfo;

                            // Children are offset by one because this object is child 0, so the
                            // first selected character is child start + 1 and the last is child
                            // start + length; start 2 and length 3 give children 3 and 5,
                            // characters 2 and 4.
                            int selectionStart = editInfo.SelectionStart;
                            Rectangle leftRect = this.parent.GetChild(selectionStart + 1).Bounds;

                            // If the first selected character has no bounds the whole result is
                            // Empty.
                            if (leftRect.IsEmpty)
                                return Rectangle.Empty;

                            Rectangle rightRect = this.parent.GetChild(selectionStart + editInfo.SelectionLength).Bounds;

                            // The union of the first and last selected characters covers the whole
                            // single-line selection.
                            return Rectangle.Union(leftRect, rightRect);
                        }
                    }

                    /// <summary>
                    /// Navigate to another accessible object.
                    /// </summary>
                    /// <param name="navdir">One of <see cref="System.Windows.Forms.AccessibleNavigation">AccessibleNavigation</see> values.</param>
                    /// <returns>An <see cref="System.Windows.Forms.AccessibleObject">AccessibleObject</see> representing the new object being navigated to.</returns>
                    public override AccessibleObject Navigate(AccessibleNavigation navdir)
                    {
                        switch (navdir)
                        {
                            // down/up has no meaning for the text
                            case AccessibleNavigation.Up:
                            case AccessibleNavigation.Down:
                                return null;

                            // previous item has no meaning for the first element             
                            case AccessibleNavigation.Left:
                            case AccessibleNavigation.Previous:
                                // This object is the first child, so nothing comes before it.
                                return null;

                            // next item has no meaning for the last element
                            case AccessibleNavigation.Right:
                            case AccessibleNavigation.Next:
                                // Next leads to child 1, the first display character.
                                return this.parent.GetChild(1);
                        }
                        return base.Navigate(navdir);
                    }

                    #endregion // Base class overrides
                }

				#endregion Private nested class SelectedTextAccessibleObject
			}

            #endregion // MaskEditAreaAccessibleObject

            #endregion // Accessible Subclasses

        }

        #endregion // Nested Class for AccessibleObject

        #region Constants and Fields

        /// <summary>
        /// Names of the app-styling properties for the selected text colours; StylePropertyCache is
        /// created with both names.
        /// </summary>
        internal const string AppStylingSelectedTextForeColor = "SelectedTextForeColor";
        internal const string AppStylingSelectedTextBackColor = "SelectedTextBackColor";

        // States in which Shift+Tab moves out of the editor instead of between sections.
        private const MaskedEditState TabOutBackwardStates = (MaskedEditState)(2 | 8 | 2048);

        // States in which Tab moves out of the editor instead of between sections.
        private const MaskedEditState TabOutForwardStates = (MaskedEditState)(256 | 16 | 4096);

        /// <summary>
        /// Shared defaults: DEFAULT_PROMPT_CHAR and DEFAULT_PAD_CHAR are used by GetText when no
        /// MaskInfo is given, DEFAULT_CARET_INTERVAL when the system reports no caret blink time.
        /// </summary>
        internal static int DEFAULT_PADDING = 1;
        internal static int DEFAULT_CARET_WIDTH_IN_INSERT_MODE = 1;
        internal static int DEFAULT_CARET_INTERVAL = 500;
        internal static char DEFAULT_PROMPT_CHAR = '_';
        internal static char DEFAULT_PAD_CHAR = ' ';
        internal static MaskMode DEFAULT_DISPLAY_MODE = MaskMode.IncludeBoth;
        internal static MaskMode DEFAULT_DATA_MODE = MaskMode.IncludeLiterals;
        internal static MaskMode DEFAULT_CLIP_MODE = MaskMode.IncludeLiterals;
        internal static string LOCALIZED_ESCAPE_SEQUENCE = "{LOC}";
        /// <summary>
        /// Backs the static MaskDataModeRawSetValueSkipsLiterals property read by SetText; it
        /// applies to every editor in the process.
        /// </summary>
        private static bool maskDataModeRawSetValueSkipsLiterals = false;
        /// <summary>
        /// Process-wide default used by SpinWrapBehaviorResolved when an editor's own
        /// SpinWrapBehavior is Default.
        /// </summary>
        private static SpinWrapBehavior spinWrapBehaviorDefault = SpinWrapBehavior.Default;

        /// <summary>
        /// Built lazily by the EditInfo property for the element being edited; disposed and rebuilt
        /// when the element or its MaskInfo changes, and cleared on exit from edit mode.
        /// </summary>
        private EditInfo editInfo;
        private System.Windows.Forms.Timer caretTimer;
        private KeyActionMappings keyActionMappings;
        private EditContextMenu editContextMenu;
        private Color selectedTextBackColor;
        private Color selectedTextForeColor;
        /// <summary>
        /// Control whose Leave, LostFocus and GotFocus events are hooked while editing; kept so the
        /// handlers can be removed before another control is hooked and on exit.
        /// </summary>
        private Control lastHookedControl;
        /// <summary>
        /// Flipped by each caret timer tick so the caret is shown and hidden in turn.
        /// </summary>
        private bool showHideCaretFlag;
        /// <summary>
        /// Record the MaskInfo and element the current editInfo was built for; a mismatch makes the
        /// EditInfo property build a new one.
        /// </summary>
        private MaskInfo lastEditInfo_MaskInfo;
        private EditorWithMaskEmbeddableUIElement lastEditInfo_MaskElement;
        /// <summary>
        /// Sections object the flattened displayChars list was built from; a different sections
        /// instance triggers a rebuild in DisplayChars.
        /// </summary>
        private SectionsCollection displayChars_Sections;
        private DisplayCharsCollection displayChars;
        private SpinButtonDisplayStyle spinButtonDisplayStyle;
        private bool spinWrap;
        /// <summary>
        /// Set while a mouse down is giving focus to the control, so OnControlGotFocus does not
        /// scroll the caret into view.
        /// </summary>
        private bool inMouseDownGivingFocusToControl;
        private bool displayNullTextWhenNotFocused;
        private bool displayFormattedTextWhenNotFocused;
        /// <summary>
        /// Last inputs and result of the default date and time mask calculation, passed by ref to
        /// the static helpers as a one-entry cache.
        /// </summary>
        private string lastShortDatePattern;
        private char lastDateSeparator;
        private string lastDefaultDateMask;
        private string lastShortTimePattern;
        private char lastTimeSeparator;
        private string lastDefaultTimeMask;
        private ShowInkButton showInkButton;
        private CaretManager caretManager;
        private MaskSelectAllBehavior selectAllBehavior;
        /// <summary>
        /// Role lookups cached by StyleUtilities.GetCachedRoleHelper for literal and prompt
        /// character appearance.
        /// </summary>
        private UIRole cachedLiteralRole;
        private UIRole cachedPromptRole;
        private AutoFillDate autoFillDate;
        /// <summary>
        /// Explicit spin step; when null, SpinIncrementResolved may derive one from the current
        /// section.
        /// </summary>
        internal object spinIncrement;
        private AutoFillTime autoFillTime;
        private SpinButtonIntervalSettings spinButtonIntervalSettings;
        private SpinWrapBehavior spinWrapBehavior;
        private EditorStylePropertyCache stylePropertyCache;
        /// <summary>
        /// Parsed sections keyed by mask and format provider; every cached SectionsCollection is
        /// disposed with the editor.
        /// </summary>
        private Dictionary<MaskCache, SectionsCollection> parsedMaskHash;
        /// <summary>
        /// When set, ResolveInputMask prefers it over the owner's data type and OwnerToEditor
        /// conversion rejects values of other types.
        /// </summary>
        private Type expectedType;
        private MaskedEditTabNavigation tabNavigation = MaskedEditTabNavigation.NextSection;
        private bool allowShiftingAcrossSections = true;

        #endregion //Constants and Fields

        #region Events

        /// <summary>
        /// Occurs when the editor performs an invalid operation.
        /// </summary>
        [LocalizedDescription("LD_EditorWithMask_E_InvalidOperation")]
        public event InvalidOperationEventHandler InvalidOperation;

        /// <summary>
        /// Occurs when an invalid character is typed.
        /// </summary>
        [LocalizedDescription("LD_EditorWithMask_E_InvalidChar")]
        public event InvalidCharEventHandler InvalidChar;

        #endregion //Events

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="EditorWithMask"/>.
        /// </summary>
        public EditorWithMask() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="EditorWithMask"/> with the specified default owner.
        /// </summary>
        /// <param name="defaultOwner">The default owner of the editor.</param>
        public EditorWithMask(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
        {
            // Sets up the caret manager with the cursor shown, then Reset stores the system
            // highlight colours through the colour setters, which also create the style property
            // cache and raise property-change notifications.
            this.EditorSharedObjectName = "EditorWithMask";
            this.caretManager = new EditorCaretManager(this);
            this.caretManager.ShowCursor = true;
            this.Reset();
        }

        #endregion //Constructors

        #region Base class overrides

        /// <summary>
        /// Creates the UI automation provider for the editor.
        /// </summary>
        public override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub CreateUIAutomationProvider(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return new EditorWithMaskUIAProviderStub(parent, fragmentRoot, this, owner, ownerContext);
        }

        /// <summary>
        /// The editor itself never takes focus.
        /// </summary>
        public override bool CanFocus
        {
            // Focus belongs to the owner's control, never to the editor object.
            get { return false; }
        }

        /// <summary>
        /// The editor itself is never focused.
        /// </summary>
        public override bool Focused
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the value of the editor.
        /// </summary>
        public override object Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // Setting the value needs edit mode: the owner info is synchronised first, then
                // the value passes through the data filter from owner to editor form before the
                // EditInfo stores it.
                this.EnsureInEditMode();
                this.MaskedEditElementBeingEdited.SyncOwnerInfo();
                EmbeddableUIElementBase element = this.ElementBeingEdited;
                value = this.GetDataFilteredDestinationValue(value, ConversionDirection.OwnerToEditor, element.Owner, element.OwnerContext);
                this.MaskedEditElementBeingEdited.EditInfo.Value = value;
            }
        }

        /// <summary>
        /// Gets the current edit text, including literals and prompt characters.
        /// </summary>
        [Browsable(false)]
        public override string CurrentEditText
        {
            get
            {
                // Reading the current text throws outside edit mode; the text includes both
                // literals and prompt characters.
                this.EnsureInEditMode();
                return this.GetText(MaskMode.IncludeBoth);
            }
        }

        /// <summary>
        /// Indicates whether the current value is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // IsValidValue throws outside edit mode, so IsValid can only be read while
                // editing.
                string errorMessage;
                return this.IsValidValue(out errorMessage);
            }
        }

        /// <summary>
        /// The editor itself cannot receive focus.
        /// </summary>
        public override bool Focus()
        {
            return false;
        }

        /// <summary>
        /// Indicates whether the editor can edit values of the specified type.
        /// </summary>
        public override bool CanEditType(Type type)
        {
            // With a data filter installed any type is accepted, since the filter converts it;
            // otherwise only the types in SupportsDataType are.
            if (this.DataFilter != null)
                return true;

            return SupportsDataType(type);
        }

        /// <summary>
        /// Indicates whether the editor can render values of the specified type.
        /// </summary>
        public override bool CanRenderType(Type type)
        {
            return this.CanEditType(type);
        }

        /// <summary>
        /// Calculates the size needed to display the value.
        /// </summary>
        protected override Size GetSize(ref EmbeddableEditorBase.EditorSizeInfo sizeInfo)
        {
            // Measures a sample text for the owner: the real value when a full size is requested
            // and a mask exists, otherwise the mask itself with digit placeholders shown as '0'.
            EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
            object ownerContext = sizeInfo.OwnerContext;

            string inputMask = null;
            bool hasMask = this.ResolveInputMask(owner, ownerContext, out inputMask);
            // Without a mask seven '#' characters stand in and hasMask becomes false, so the else
            // branch below measures "0000000".
            if (inputMask == null || inputMask.Length <= 0)
            {
                inputMask = "#######";
                hasMask = false;
            }

            string text = inputMask;

            // Only a full-size request with a real mask measures the actual value; a value whose
            // conversion yields no text falls back to its ToString.
            if (sizeInfo.Full && hasMask)
            {
                object value = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);
                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                {
                    text = this.DataValueToText(value, owner, ownerContext);
                    if (text == null || text.Length <= 0)
                        text = value.ToString();
                }
            }
            else
            {
                // Placeholders '#', '9' and 'n' become '0' so the width reflects a typical digit;
                // the mask "###-nn" is measured as "000-00".
                StringBuilder sb = new StringBuilder(inputMask);
                sb.Replace('#', '0');
                sb.Replace('9', '0');
                sb.Replace('n', '0');
                text = sb.ToString();
            }

            // Guards against an empty conversion result by falling back to the seven-character
            // placeholder.
            if (text == null || text.Length <= 0)
                text = "#######";

            string format;
            IFormatProvider formatProvider;
            owner.GetFormatInfo(ownerContext, out format, out formatProvider);
            // When the owner supplies a format string the formatted value is measured too and used
            // if it is longer than the mask-based text.
            if (format != null && format.Length > 0)
            {
                object value = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);
                string formattedText = this.InternalBaseDataValueToText(value, owner, ownerContext);
                if (formattedText != null && formattedText.Length > text.Length)
                    text = formattedText;
            }

            Font createdFont = null;
            Font baseFont = GetBaseFont(owner, ownerContext);
            Graphics graphics = owner.GetCachedGraphics(ownerContext);
            AppearanceData appData = new AppearanceData();
            int height = 0;
            int width = 0;

            // Only font data is resolved here; a font is created only when the appearance carries
            // font data, and it is disposed after measuring.
            AppearancePropFlags flags = AppearancePropFlags.FontData;
            appData.ResetFontData();
            ResolveAppearance(ref appData, ref flags, owner, ownerContext);

            Font font = baseFont;
            if (appData.HasFontData)
                createdFont = appData.CreateFont(baseFont);

            if (createdFont != null)
                font = createdFont;

            height = font.Height;

            EmbeddableUIElementBase elementBeingEdited = this.ElementBeingEdited;
            // Trailing spaces are measured only while this owner is being edited and its prompt
            // character is a space, since the plain measurement leaves trailing spaces out.
            bool isEditingThisOwner = elementBeingEdited != null && elementBeingEdited.Owner == owner && elementBeingEdited.OwnerContext == ownerContext;

            char promptChar = '\0';
            if (isEditingThisOwner && owner.GetPromptChar(ownerContext, out promptChar) && promptChar == ' ')
            {
                StringFormat stringFormat = new StringFormat(StringFormatFlags.MeasureTrailingSpaces);
                width = Math.Max(width, Size.Ceiling(DrawUtility.MeasureString(graphics, text, font, stringFormat, owner, ownerContext)).Width);
            }
            else
            {
                width = Size.Ceiling(DrawUtility.MeasureString(graphics, text, font, owner, ownerContext)).Width;
            }

            // A positive MaxTextWidth caps the measured text width.
            if (sizeInfo.MaxTextWidth > 0)
                width = Math.Min(sizeInfo.MaxTextWidth, width);

            if (createdFont != null)
                createdFont.Dispose();

            // Literal and prompt characters may use other fonts; the size keeps the largest height
            // and width over the base, literal and prompt fonts.
            flags = AppearancePropFlags.FontData;
            appData.ResetFontData();
            this.ResolveMaskLiteralsAppearance(ref appData, ref flags, owner, ownerContext);
            if (appData.HasFontData)
            {
                createdFont = appData.CreateFont(baseFont);
                if (createdFont != null)
                {
                    height = Math.Max(height, createdFont.Height);
                    width = Math.Max(width, Size.Ceiling(DrawUtility.MeasureString(graphics, text, createdFont, owner, ownerContext)).Width);
                    createdFont.Dispose();
                }
            }

            flags = AppearancePropFlags.FontData;
            appData.ResetFontData();
            this.ResolvePromptCharAppearance(ref appData, ref flags, owner, ownerContext);
            if (appData.HasFontData)
            {
                createdFont = appData.CreateFont(baseFont);
                if (createdFont != null)
                {
                    height = Math.Max(height, createdFont.Height);
                    width = Math.Max(width, Size.Ceiling(DrawUtility.MeasureString(graphics, text, createdFont, owner, ownerContext)).Width);
                    createdFont.Dispose();
                }
            }

            // One extra pixel of height, then padding on both sides; an owner without padding gets
            // 1 pixel each way, so a 13-pixel font yields 14 + 2 = 16.
            height++;

            Size padding;
            if (!owner.GetPadding(ownerContext, out padding))
                padding = new Size(1, 1);

            height += 2 * padding.Height;
            width += 2 * padding.Width;

            // The ink button and editor buttons add width only when the size covers more than the
            // value.
            if (!sizeInfo.ValueOnly)
            {
                IInkProvider inkProvider = this.GetInkProvider(owner, ownerContext);
                if (this.ResolveShowInkButton(inkProvider, owner, ownerContext))
                {
                    // The ink button is measured against an unbounded size and gets 2 extra
                    // pixels.
                    Size inkButtonSize = inkProvider.GetInkEditorPopupButtonSize(new Size(int.MaxValue, int.MaxValue));
                    width += inkButtonSize.Width + 2;
                }

                width += this.CalculateButtonExtent(owner, ownerContext);
            }

            // With touch metrics the height is raised to the touch-friendly minimum.
            if (this.AreTouchMetricsEnabled(owner, ownerContext))
            {
                int minimumHeight = this.GetMinimumTouchFriendlyHeight(owner, ownerContext);
                height = Math.Max(height, minimumHeight);
            }

            // Borders are always measured as Inset, 2 pixels per side, adding 4 to each dimension.
            if (sizeInfo.IncludeBorders)
            {
                UIElementBorderStyle borderStyle = UIElementBorderStyle.Inset;
                height += 2 * GetBorderThickness(borderStyle);
                width += 2 * GetBorderThickness(borderStyle);
            }

            // A spin button adds the width of a vertical scroll bar, or two touch element widths
            // under touch metrics.
            if (!sizeInfo.ValueOnly && this.SpinButtonDisplayStyle != SpinButtonDisplayStyle.None)
            {
                if (!this.AreTouchMetricsEnabled(owner, ownerContext))
                    width += SystemInformation.VerticalScrollBarWidth;
                else
                    width += 2 * TouchUtilities.GetTouchElementSize().Width;
            }

            // The cached graphics is handed back before the image pass, which does not measure
            // text.
            owner.ReleaseCachedGraphics(graphics);

            // A second pass resolves only the image; the null-text appearance is consulted first
            // when this owner is not being edited.
            appData = new AppearanceData();
            flags = AppearancePropFlags.ImageHAlign | AppearancePropFlags.Image;
            if (!isEditingThisOwner)
                this.ResolveOwnerNullTextAppearance(ref appData, ref flags, owner, ownerContext);

            ResolveAppearance(ref appData, ref flags, owner, ownerContext);
            // A non-centered image adds its width plus 4 but never less than the height; a
            // 16-pixel image with height 20 adds 20.
            if (appData.Image != null && appData.ImageHAlign != HAlign.Center)
            {
                Image image = appData.GetImage(owner.GetImageList(ownerContext));
                if (image != null)
                    width += Math.Max(image.Width + 4, height);
            }

            return new Size(width, height);
        }

        /// <summary>
        /// Returns the type of the embeddable element used by the editor.
        /// </summary>
        public override Type GetEmbeddableElementType()
        {
            return typeof(EditorWithMaskEmbeddableUIElement);
        }

        /// <summary>
        /// Returns the embeddable element, reusing the previous one where possible.
        /// </summary>
        public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
        {
            // Reuse order: the element currently being edited is re-initialized and kept whatever
            // its parent; a previous element of exactly this type is reused when it has the same
            // parent; otherwise a new element is created.
            EditorWithMaskEmbeddableUIElement element = null;
            if (previousElement != null && previousElement.GetType() == typeof(EditorWithMaskEmbeddableUIElement))
                element = previousElement as EditorWithMaskEmbeddableUIElement;

            if (previousElement != null && this.ElementBeingEdited == previousElement)
            {
                previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                return previousElement;
            }

            if (element != null && parentElement == element.Parent)
            {
                element.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                return element;
            }

            return new EditorWithMaskEmbeddableUIElement(parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
        }

        /// <summary>
        /// Determines whether the specified key is handled by the editor.
        /// </summary>
        public override bool IsInputKey(Keys keyDataArg)
        {
            // Keys are claimed only while editing with an initialized EditInfo, and never with Alt
            // held.
            if (!this.IsInEditMode)
                return false;

            EditInfo editInfo = this.MaskedEditElementBeingEdited.EditInfo;
            if (editInfo == null || !editInfo.IsInitialized)
                return false;

            if ((keyDataArg & Keys.Alt) == Keys.Alt)
                return false;

            Keys keyCode = keyDataArg & Keys.KeyCode;
            MaskedEditState state = this.CurrentState;

            if (keyCode == Keys.Tab)
            {
                // When all text is selected, Tab is not claimed, so focus can leave the editor.
                if (editInfo.SelectionStart == 0 && editInfo.GetTotalNumberOfDisplayChars() == editInfo.SelectionLength)
                    return false;

                // Shift+Tab and Tab are released when the current state has any bit of the
                // matching TabOut constant; otherwise Tab is claimed only if a key mapping covers
                // it.
                if ((keyDataArg & Keys.Shift) == Keys.Shift)
                {
                    if ((state & TabOutBackwardStates) != 0)
                        return false;
                }
                else if ((state & TabOutForwardStates) != 0)
                {
                    return false;
                }
            }
            else
            {
                // Arrow, Home, End, Back, Delete and Insert are always claimed while editing so
                // they reach the editor's key handling.
                if (keyCode == Keys.Left || keyCode == Keys.Right)
                    return true;

                if (keyCode == Keys.Up || keyCode == Keys.Down || keyCode == Keys.Home || keyCode == Keys.End ||
                    keyCode == Keys.Back || keyCode == Keys.Delete || keyCode == Keys.Insert)
                    return true;
            }

            // Apps and Shift+F10 are claimed so OnOwnerKeyUp can show the context menu.
            if (keyCode == Keys.Apps || ((keyDataArg & Keys.Shift) == Keys.Shift && keyCode == Keys.F10))
                return true;

            // Any other key is claimed only when the key mappings have an entry for it in the
            // current state.
            if (this.KeyActionMappings != null && this.KeyActionMappings.IsKeyMapped(keyDataArg, (int)state))
                return true;

            return false;
        }

        /// <summary>
        /// The editor supports selecting text.
        /// </summary>
        public override bool SupportsSelectableText
        {
            get { return true; }
        }

        /// <summary>
        /// Resolves whether the ink button should be shown.
        /// </summary>
        public override bool ResolveShowInkButton(IInkProvider inkProvider, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return Infragistics.Win.UltraWinEditors.Utilities.ResolveShowInkButton(this.showInkButton, inkProvider, owner, ownerContext);
        }

        /// <summary>
        /// Determines whether the current input is a valid value.
        /// </summary>
        public override bool IsValidValue(out string errorMessage)
        {
            // Validation requires edit mode and throws otherwise.
            if (!this.IsInEditMode)
                throw new ArgumentException(Infragistics.Shared.SR.GetString("LE_ArgumentException_14"));

            EditInfo editInfo = this.EditInfo;
            // An empty input is valid when the mask allows null, before any other check runs.
            if (editInfo != null && editInfo.Nullable && editInfo.IsInputNull())
            {
                errorMessage = null;
                return true;
            }

            // Any required position left empty fails with the does-not-match-mask message.
            if (this.HasEmptyRequiredMaskPositions)
            {
                errorMessage = Infragistics.Shared.SR.GetString("MaskValidationErrorInputDoesNotMatchMask");
                return false;
            }

            bool isValid;
            object value = null;
            errorMessage = null;
            // Conversion to the owner's type goes through the data filter; a failure reading the
            // editor value surfaces as InvalidMaskedEditorValueException and yields false.
            try
            {
                EmbeddableUIElementBase element = this.ElementBeingEdited;
                value = this.GetDataFilteredDestinationValue(ConversionDirection.EditorToOwner, out isValid, element.Owner, element.OwnerContext, out errorMessage);
            }
            catch (InvalidMaskedEditorValueException)
            {
                return false;
            }

            if (!isValid)
                return false;

            // A value that converted cleanly is finally checked by ValueSatisfiesConstraints,
            // which supplies its own message.
            if (!this.ValueSatisfiesConstraints(value, out errorMessage))
                return false;

            return true;
        }

        /// <summary>
        /// Gets or sets the length of the selection.
        /// </summary>
        protected override int SelectionLengthInternal
        {
            // These selection members require an element being edited;
            // MaskedEditElementBeingEdited is null otherwise and the access throws.
            get { return this.MaskedEditElementBeingEdited.EditInfo.SelectionLength; }
            set { this.MaskedEditElementBeingEdited.EditInfo.SelectionLength = value; }
        }

        /// <summary>
        /// Gets or sets the start of the selection.
        /// </summary>
        protected override int SelectionStartInternal
        {
            get { return this.MaskedEditElementBeingEdited.EditInfo.SelectionStart; }
            set { this.MaskedEditElementBeingEdited.EditInfo.SelectionStart = value; }
        }

        /// <summary>
        /// Gets or sets the selected text.
        /// </summary>
        protected override string SelectedTextInternal
        {
            get { return this.MaskedEditElementBeingEdited.EditInfo.SelectedText; }
            set { this.MaskedEditElementBeingEdited.EditInfo.SelectedText = value; }
        }

        /// <summary>
        /// Gets the number of display characters.
        /// </summary>
        protected override int TextLengthInternal
        {
            // Text length counts display characters, literals included.
            get { return this.MaskedEditElementBeingEdited.EditInfo.GetTotalNumberOfDisplayChars(); }
        }

        /// <summary>
        /// Processes a key down of the owner.
        /// </summary>
        protected override void OnOwnerKeyDown(KeyEventArgs e)
        {
            EditorWithMaskEmbeddableUIElement element = this.MaskedEditElementBeingEdited;
            if (element == null)
                return;

            KeyActionMappingsBase mappings = this.KeyActionMappings;
            EditInfo editInfo = element.EditInfo;

            if (mappings != null)
            {
                // Modifier keys are folded into SpecialKeys so mappings match on key, state and
                // modifiers together.
                SpecialKeys specialKeys = 0;
                if (e.Shift)
                    specialKeys |= SpecialKeys.Shift;
                if (e.Control)
                    specialKeys |= SpecialKeys.Ctrl;
                if (e.Alt)
                    specialKeys |= SpecialKeys.Alt;

                // Every mapping found for the key in the current state is performed in order, and
                // the key is then marked handled.
                KeyActionMappingBase[] actions = mappings.GetActionMappings(e.KeyCode, (int)this.CurrentState, specialKeys);
                if (actions != null && actions.Length != 0)
                {
                    for (int i = 0; i < actions.Length; i++)
                        editInfo.PerformAction((MaskedEditAction)actions[i].ActionCode, e.Shift, e.Control);

                    e.Handled = true;
                }
            }

            // After a handled Decimal key the EditInfo is told to skip the next decimal key press,
            // so the KeyPress that follows does not act on it again.
            if (e.Handled && e.KeyCode == Keys.Decimal && editInfo != null)
                editInfo.skipNextDecimalKeyPress = true;
        }

        /// <summary>
        /// Processes a key press of the owner.
        /// </summary>
        protected override void OnOwnerKeyPress(KeyPressEventArgs e)
        {
            EditorWithMaskEmbeddableUIElement element = this.MaskedEditElementBeingEdited;
            if (element != null)
            {
                // Key presses go to the EditInfo, which reports whether it consumed them.
                bool handled = element.EditInfo.ProcessKeyPress(e);
                e.Handled = handled;
            }
        }

        /// <summary>
        /// Processes a key up of the owner and shows the context menu for the Apps key or Shift+F10.
        /// </summary>
        protected override void OnOwnerKeyUp(KeyEventArgs e)
        {
            EditorWithMaskEmbeddableUIElement element = this.MaskedEditElementBeingEdited;
            // Apps or Shift+F10 opens the context menu at half the element's width and height.
            if (e.KeyData == Keys.Apps || (e.Shift && e.KeyValue == (int)Keys.F10))
            {
                if (element != null)
                {
                    Rectangle rect = element.Rect;
                    this.ShowContextMenu(new Point(rect.Width / 2, rect.Height / 2));
                }
            }
        }

        /// <summary>
        /// Releases resources held by the editor.
        /// </summary>
        protected override void OnDispose()
        {
            // Edit mode is left first; then event hooks, caret manager, caret timer, EditInfo and
            // cached parsed masks are released before the base disposal.
            if (this.IsInEditMode)
                this.ExitEditMode(true, false);

            if (this.spinButtonIntervalSettings != null)
            {
                // A new delegate to the same method and target compares equal to the one added in
                // SpinButtonIntervalSettings, so this removes it.
                this.spinButtonIntervalSettings.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
                this.spinButtonIntervalSettings = null;
            }

            if (this.caretManager != null)
            {
                this.caretManager.Dispose();
                this.caretManager = null;
            }

            if (this.caretTimer != null)
            {
                this.caretTimer.Tick -= new EventHandler(this.CaretTimerTick);
                this.caretTimer.Stop();
                this.caretTimer.Dispose();
                this.caretTimer = null;
            }

            if (this.editInfo != null)
                this.editInfo.Dispose();

            this.editInfo = null;

            if (this.parsedMaskHash != null)
            {
                // Every cached SectionsCollection is disposed before the cache is dropped.
                foreach (SectionsCollection sections in this.parsedMaskHash.Values)
                    sections.Dispose();

                this.parsedMaskHash = null;
            }

            base.OnDispose();
        }

        /// <summary>
        /// Called after the editor has entered edit mode.
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            if (this.IsInEditMode)
            {
                EditorWithMaskEmbeddableUIElement element = this.MaskedEditElementBeingEdited;
                if (element != null)
                {
                    // Cached mask data and child elements are invalidated and owner info re-synced
                    // so the element reflects the value being edited.
                    if (element.MaskInfo != null)
                        element.MaskInfo.DirtyCachedValue();

                    element.DirtyChildElements(true);
                    element.SyncOwnerInfo(true);

                    // Handlers left on a previous control are removed before the current owner's
                    // control is hooked, so only one control carries them.
                    if (this.lastHookedControl != null)
                    {
                        this.lastHookedControl.Leave -= new EventHandler(this.OnControlLeave);
                        this.lastHookedControl.LostFocus -= new EventHandler(this.OnControlLostFocus);
                        this.lastHookedControl.GotFocus -= new EventHandler(this.OnControlGotFocus);
                        this.lastHookedControl = null;
                    }

                    Control control = element.Owner.GetControl(element.OwnerContext);
                    control.Leave += new EventHandler(this.OnControlLeave);
                    control.LostFocus += new EventHandler(this.OnControlLostFocus);
                    control.GotFocus += new EventHandler(this.OnControlGotFocus);
                    this.lastHookedControl = control;

                    if (this.SupportsSelectableText)
                    {
                        this.showHideCaretFlag = true;
                        // Caret blinking starts only if the control already has focus and the
                        // system blink time is positive; otherwise OnControlGotFocus starts it
                        // later.
                        if (control.Focused && NativeWindowMethods.CaretBlinkTime > 0)
                            this.CaretTimer.Start();
                    }

                    MaskInfo maskInfo = element.MaskInfo;
                    // When edit mode was entered from a mouse down at a recorded point, child
                    // elements are rebuilt and that point is replayed as a click on the
                    // masked-edit element.
                    if (maskInfo != null && maskInfo.transitingIntoEditModeInMouseDown && Point.Empty != maskInfo.transitingIntoEditModeInMouseDownMousePoint)
                    {
                        EditInfo editInfo = element.EditInfo;
                        if (maskInfo != null && editInfo != null)
                        {
                            element.DirtyChildElements(false);
                            element.VerifyChildElements(true);
                            editInfo.MaskedEditUIElementClicked(maskInfo.transitingIntoEditModeInMouseDownMousePoint);
                        }
                    }
                }

                // Registers the control with AccessibleTextManager so its window answers edit
                // messages from this editor's text.
                AccessibleTextManager.OnEnterEditMode(this);
            }

            base.OnAfterEnterEditMode();
        }

        /// <summary>
        /// Called before the editor exits edit mode.
        /// </summary>
        protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
        {
            // Before an applied, uncancelled exit, all sections are validated.
            if (!cancel && applyChanges && this.IsInEditMode)
            {
                EditInfo editInfo = this.EditInfo;
                if (editInfo != null)
                    editInfo.ValidateAllSections();
            }

            base.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);
        }

        /// <summary>
        /// Called after the editor has exited edit mode.
        /// </summary>
        protected override void OnAfterExitEditMode()
        {
            // Handlers are removed, and the element recorded by the EditInfo property has its mask
            // cache and child elements invalidated.
            if (this.lastHookedControl != null)
            {
                this.lastHookedControl.Leave -= new EventHandler(this.OnControlLeave);
                this.lastHookedControl.LostFocus -= new EventHandler(this.OnControlLostFocus);
                this.lastHookedControl.GotFocus -= new EventHandler(this.OnControlGotFocus);
                this.lastHookedControl = null;

                EditorWithMaskEmbeddableUIElement element = this.lastEditInfo_MaskElement;
                if (element != null)
                {
                    if (element.MaskInfo != null)
                        element.MaskInfo.DirtyCachedValue();

                    element.DirtyChildElements();
                }
            }

            // Only stops the timer; it is kept for the next edit session and disposed in
            // OnDispose.
            if (this.caretTimer != null)
                this.caretTimer.Stop();

            AccessibleTextManager.OnExitEditMode(this);
            base.OnAfterExitEditMode();
            // The EditInfo is cleared last, after the accessibility manager and the base class
            // have processed the exit.
            this.ClearEditInfo();
        }

        /// <summary>
        /// The editor provides its own default context menu.
        /// </summary>
        protected override bool HasOwnDefaultContextMenu
        {
            get { return true; }
        }

        /// <summary>
        /// Forwards property changes of sub objects.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo info)
        {
            // Changes inside SpinButtonIntervalSettings are reported under its own property id
            // instead of the generic handling.
            if (this.spinButtonIntervalSettings != null && info.Source == this.spinButtonIntervalSettings)
            {
                base.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.SpinButtonIntervalSettings, info);
                return;
            }

            base.OnSubObjectPropChanged(info);
        }

        object ICloneable.Clone()
        {
            // Clones copy settings through InitializeFrom and start without an EditInfo, element
            // or caches.
            EditorWithMask clone = new EditorWithMask();
            clone.InitializeFrom(this);
            return clone;
        }

        /// <summary>
        /// Copies the settings of the source editor.
        /// </summary>
        protected override void InitializeFrom(EmbeddableEditorBase source)
        {
            base.InitializeFrom(source);

            EditorWithMask sourceEditor = source as EditorWithMask;
            if (sourceEditor != null)
            {
                // Copies configuration fields only; key action mappings, spin interval settings,
                // the null-text and formatted-text display flags and all caches are not copied.
                this.spinButtonDisplayStyle = sourceEditor.spinButtonDisplayStyle;
                this.selectedTextBackColor = sourceEditor.selectedTextBackColor;
                this.selectedTextForeColor = sourceEditor.selectedTextForeColor;
                // ShowInkButton is copied through its property, which validates the enum value.
                this.ShowInkButton = sourceEditor.ShowInkButton;
                this.expectedType = sourceEditor.expectedType;
                this.tabNavigation = sourceEditor.tabNavigation;
                this.spinWrap = sourceEditor.spinWrap;
                this.spinWrapBehavior = sourceEditor.spinWrapBehavior;
                this.allowShiftingAcrossSections = sourceEditor.allowShiftingAcrossSections;
                this.selectAllBehavior = sourceEditor.selectAllBehavior;
                this.autoFillDate = sourceEditor.autoFillDate;
                this.spinIncrement = sourceEditor.spinIncrement;
                this.autoFillTime = sourceEditor.autoFillTime;
            }
        }

        /// <summary>
        /// Converts a data value into its display text.
        /// </summary>
        public override string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // A temporary MaskInfo formats the value without touching edit state; any exception
            // yields null, which GetSize handles by falling back to ToString.
            MaskInfo maskInfo = new MaskInfo(this, owner, ownerContext);
            try
            {
                maskInfo.InternalRefreshValue(valueToConvert);
                return maskInfo.GetDisplayText();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a copy of the editor with the specified default owner.
        /// </summary>
        public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
        {
            EditorWithMask clone = new EditorWithMask(defaultOwner);
            clone.InitializeFrom(this);
            return clone;
        }

        /// <summary>
        /// Creates the accessible object for the editor.
        /// </summary>
        public override AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return new EditorWithMaskAccessibleObject(parent, this, owner, ownerContext).AccessibleObject;
        }

        /// <summary>
        /// Gets or sets the type the editor expects.
        /// </summary>
        public override Type ExpectedType
        {
            get { return this.expectedType; }
            set { this.expectedType = value; }
        }

        /// <summary>
        /// Returns the displayed text including literals.
        /// </summary>
        protected override string GetDisplayValue()
        {
            // The display value includes literals but not prompt characters.
            return this.MaskedEditElementBeingEdited.EditInfo.GetText(MaskMode.IncludeLiterals);
        }

        /// <summary>
        /// Returns the value of the editor.
        /// </summary>
        protected override object GetEditorValue()
        {
            try
            {
                // Any failure reading the value is wrapped in InvalidMaskedEditorValueException,
                // which IsValidValue catches.
                return this.MaskedEditElementBeingEdited.EditInfo.Value;
            }
            catch (Exception exception)
            {
                throw new InvalidMaskedEditorValueException("Internal error: can't get masked editor value.", exception);
            }
        }

        /// <summary>
        /// Determines whether the converted value is valid.
        /// </summary>
        protected override bool IsDestinationValueValid(ConversionDirection direction, object destinationVal, EmbeddableEditorOwnerBase owner, object ownerContext, out string message)
        {
            message = string.Empty;

            // Values headed to the owner are range-checked against the owner's minimum and
            // maximum.
            if (direction == ConversionDirection.EditorToOwner)
                return this.IsValueValid(destinationVal, out message, owner, ownerContext);

            if (direction == ConversionDirection.OwnerToEditor)
            {
                // Values coming from the owner must be of ExpectedType or derive from it; null and
                // DBNull always pass, as does any value when ExpectedType is null.
                if (this.expectedType != null && destinationVal != null && destinationVal != DBNull.Value &&
                    destinationVal.GetType() != this.expectedType && !destinationVal.GetType().IsSubclassOf(this.expectedType))
                    return false;

                return true;
            }

            // Other directions use the base check.
            return base.IsDestinationValueValid(direction, destinationVal, owner, ownerContext, out message);
        }

        /// <summary>
        /// Selects all the text.
        /// </summary>
        public override void SelectAll()
        {
            this.EnsureInEditMode();
            // SupportsSelectableText is true for this class, so the base path only matters for
            // subclasses that override it.
            if (!this.SupportsSelectableText)
            {
                base.SelectAll();
                return;
            }

            this.MaskedEditElementBeingEdited.EditInfo.SelectAll();
        }

        #endregion //Base class overrides

        #region Internal Members

        internal bool HasEmptyRequiredMaskPositions
        {
            get
            {
                // Scans the flattened DisplayChars, which requires edit mode; true as soon as one
                // required position is empty.
                foreach (DisplayCharBase displayChar in this.DisplayChars)
                {
                    if (displayChar.Required && displayChar.IsEmpty)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Convenience overload for the element being edited; throws outside edit mode.
        /// </summary>
        internal bool IsValueValid(object val, out string message)
        {
            message = null;
            this.EnsureInEditMode();
            EmbeddableUIElementBase element = this.ElementBeingEdited;
            return this.IsValueValid(val, out message, element.Owner, element.OwnerContext);
        }

        internal bool IsValueValid(object val, out string message, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            message = null;
            // Minimum and maximum come from the owner; either may be null, which skips that bound.
            object minValue = owner.GetMinValue(ownerContext);
            object maxValue = owner.GetMaxValue(ownerContext);

            if (minValue != null && val != null)
            {
                // When types differ, a numeric bound and the value are both converted to decimal;
                // for other bounds only the value is converted to the bound's type.
                if (minValue.GetType() != val.GetType() && minValue is IComparable)
                {
                    if (Utilities.IsNumericType(minValue.GetType()))
                    {
                        // A double or float minimum below decimal.MinValue cannot be represented
                        // as decimal, so it is replaced first; double.MinValue becomes
                        // decimal.MinValue.
                        if ((minValue is double && (double)minValue < (double)decimal.MinValue) ||
                            (minValue is float && (float)minValue < (float)decimal.MinValue))
                            minValue = decimal.MinValue;

                        val = this.ValueToDataValue(val, typeof(decimal), owner, ownerContext);
                        minValue = this.ValueToDataValue(minValue, typeof(decimal), owner, ownerContext);
                    }
                    else
                    {
                        val = this.ValueToDataValue(val, minValue.GetType(), owner, ownerContext);
                    }
                }

                // The comparison runs only when both ended up the same type; a conversion that
                // gave null or another type skips this bound.
                if (val != null && val.GetType() == minValue.GetType() && minValue is IComparable)
                {
                    try
                    {
                        // An exception from the comparison is swallowed and the bound treated as
                        // satisfied.
                        if (((IComparable)minValue).CompareTo(val) > 0)
                        {
                            message = Infragistics.Shared.SR.GetString("MaskValidationErrorInputSmallerThanMin");
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // The maximum follows the same steps, with double or float values above
            // decimal.MaxValue clamped to it.
            if (maxValue != null && val != null)
            {
                if (maxValue.GetType() != val.GetType() && maxValue is IComparable)
                {
                    if (Utilities.IsNumericType(maxValue.GetType()))
                    {
                        if ((maxValue is double && (double)maxValue > (double)decimal.MaxValue) ||
                            (maxValue is float && (float)maxValue > (float)decimal.MaxValue))
                            maxValue = decimal.MaxValue;

                        val = this.ValueToDataValue(val, typeof(decimal), owner, ownerContext);
                        maxValue = this.ValueToDataValue(maxValue, typeof(decimal), owner, ownerContext);
                    }
                    else
                    {
                        val = this.ValueToDataValue(val, maxValue.GetType(), owner, ownerContext);
                    }
                }

                if (val != null && val.GetType() == maxValue.GetType() && maxValue is IComparable)
                {
                    try
                    {
                        if (((IComparable)maxValue).CompareTo(val) < 0)
                        {
                            message = Infragistics.Shared.SR.GetString("MaskValidationErrorInputExceedsMax");
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return true;
        }

        internal void Reset()
        {
            this.ResetSelectedTextBackColor();
            this.ResetSelectedTextForeColor();
        }

        /// <summary>
        /// Inset and Raised borders are 2 pixels, the single-line and soft styles 1, and any other
        /// style 0.
        /// </summary>
        internal static int GetBorderThickness(UIElementBorderStyle borderStyle)
        {
            int thickness = 0;
            switch (borderStyle)
            {
                case UIElementBorderStyle.Default:
                case UIElementBorderStyle.Dotted:
                case UIElementBorderStyle.Dashed:
                case UIElementBorderStyle.Solid:
                case UIElementBorderStyle.InsetSoft:
                case UIElementBorderStyle.RaisedSoft:
                    thickness = 1;
                    break;
                case UIElementBorderStyle.Inset:
                case UIElementBorderStyle.Raised:
                    thickness = 2;
                    break;
            }

            return thickness;
        }

        /// <summary>
        /// The element being edited is either this editor's own element or contains it; a
        /// descendant search covers the second case, and null means none.
        /// </summary>
        internal EditorWithMaskEmbeddableUIElement MaskedEditElementBeingEdited
        {
            get
            {
                EmbeddableUIElementBase element = this.ElementBeingEdited;
                if (element == null)
                    return null;

                EditorWithMaskEmbeddableUIElement maskElement = element as EditorWithMaskEmbeddableUIElement;
                if (maskElement != null)
                    return maskElement;

                return element.GetDescendant(typeof(EditorWithMaskEmbeddableUIElement)) as EditorWithMaskEmbeddableUIElement;
            }
        }

        /// <summary>
        /// Null unless editing or exiting with an element. The cached EditInfo is reused while
        /// element and MaskInfo are those it was built for; otherwise the old one is disposed and a
        /// new one built.
        /// </summary>
        internal EditInfo EditInfo
        {
            get
            {
                EditorWithMaskEmbeddableUIElement element = this.MaskedEditElementBeingEdited;
                if ((!this.IsInEditMode && !this.IsExitingEditMode) || element == null)
                    return null;

                MaskInfo maskInfo = element.MaskInfo;
                if (this.editInfo == null || this.lastEditInfo_MaskInfo != maskInfo || this.lastEditInfo_MaskElement != element)
                {
                    if (this.editInfo != null)
                        this.editInfo.Dispose();

                    this.editInfo = new EditInfo(maskInfo, element);
                    this.lastEditInfo_MaskInfo = maskInfo;
                    this.lastEditInfo_MaskElement = element;
                }

                return this.editInfo;
            }
        }

        internal bool HasEditInfo
        {
            get { return this.editInfo != null; }
        }

        /// <summary>
        /// Disposes the EditInfo and forgets what it was built for, so the next access builds a
        /// fresh one.
        /// </summary>
        internal void ClearEditInfo()
        {
            if (this.editInfo != null)
                this.editInfo.Dispose();

            this.editInfo = null;
            this.lastEditInfo_MaskElement = null;
            this.lastEditInfo_MaskInfo = null;
        }

        /// <summary>
        /// Order: the owner's mask, then GetDefaultInputMask for the owner's format provider, then
        /// a mask for ExpectedType or the owner's data type; false when none yields text.
        /// </summary>
        internal bool ResolveInputMask(EmbeddableEditorOwnerBase owner, object ownerContext, out string inputMask)
        {
            inputMask = null;
            MaskMode dataMode, displayMode, clipMode;
            owner.GetMaskInfo(ownerContext, out inputMask, out dataMode, out displayMode, out clipMode);
            if (inputMask != null && inputMask.Length > 0)
                return true;

            string format = null;
            IFormatProvider formatProvider = null;
            owner.GetFormatInfo(ownerContext, out format, out formatProvider);

            string defaultMask = this.GetDefaultInputMask(formatProvider);
            if (defaultMask != null && defaultMask.Length > 0)
            {
                inputMask = defaultMask;
                return true;
            }

            Type dataType = this.ExpectedType;
            if (dataType == null)
                dataType = owner.GetDataType(ownerContext);

            if (dataType == null)
                return false;

            inputMask = this.GetMaskForType(dataType, formatProvider);
            return inputMask != null && inputMask.Length > 0;
        }

        /// <summary>
        /// The owner's control supplies the base font; the owner is expected to return a control
        /// here.
        /// </summary>
        internal static Font GetBaseFont(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            Control control = owner.GetControl(ownerContext);
            return control.Font;
        }

        /// <summary>
        /// Padding defaults to 1 pixel each way when the owner supplies none.
        /// </summary>
        internal static Size GetPadding(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            Size padding;
            if (!owner.GetPadding(ownerContext, out padding))
                padding = new Size(1, 1);

            return padding;
        }

        #endregion //Internal Members

        #region Mask helpers

        /// <summary>
        /// Returns the default mask for the specified data type.
        /// </summary>
        public string GetMaskForType(Type dataType, IFormatProvider formatProvider)
        {
            // Type matching below uses the type returned by Utilities.GetUnderlyingType.
            Type type = Utilities.GetUnderlyingType(dataType);
            string mask = null;

            // Whole-number masks have one 'n' per digit of the largest value: 3 for bytes, 5 for
            // 16-bit, 10 for 32-bit and 19 for 64-bit types; strings get 64 '&' positions; other
            // types return null.
            if (typeof(DateTime) == type)
                mask = this.CalcDefaultDateMask(formatProvider);
            else if (typeof(byte) == type || typeof(sbyte) == type)
                mask = "nnn";
            else if (typeof(short) == type || typeof(ushort) == type)
                mask = "nnnnn";
            else if (typeof(int) == type || typeof(uint) == type)
                mask = "nnnnnnnnnn";
            else if (typeof(long) == type || typeof(ulong) == type)
                mask = "nnnnnnnnnnnnnnnnnnn";
            else if (typeof(decimal) == type)
                mask = this.CalcDefaultCurrencyMask(formatProvider);
            else if (typeof(double) == type || typeof(float) == type)
                mask = this.CalcDefaultDoubleMask(formatProvider);
            else if (typeof(string) == type)
                mask = new string('&', 64);

            return mask;
        }

        /// <summary>
        /// Builds a date mask from the long date pattern when each date part is followed by its own
        /// postfix symbol instead of a shared separator, and returns those symbols per section
        /// type; null when the pattern does not fit.
        /// </summary>
        internal static string GetNonstandardForeignDateMaskAndPostfixSymbols(IFormatProvider formatProv, ref Dictionary<Type, char> foreignDateSymbols)
        {
            foreignDateSymbols = null;
            string mask = null;

            DateTimeFormatInfo formatInfo = GetDateTimeFormatInfo(formatProv);
            if (formatInfo == null)
                return mask;

            string pattern = formatInfo.LongDatePattern;
            if (pattern == null)
                return mask;

            // First and last index of each part's letters, in either case; -1 when absent.
            int monthFirst = pattern.IndexOfAny(new char[] { 'm', 'M' });
            int dayFirst = pattern.IndexOfAny(new char[] { 'd', 'D' });
            int yearFirst = pattern.IndexOfAny(new char[] { 'y', 'Y' });
            int eraFirst = pattern.IndexOfAny(new char[] { 'g', 'G' });
            int monthLast = pattern.LastIndexOfAny(new char[] { 'm', 'M' });
            int dayLast = pattern.LastIndexOfAny(new char[] { 'd', 'D' });
            int yearLast = pattern.LastIndexOfAny(new char[] { 'y', 'Y' });
            int eraLast = pattern.LastIndexOfAny(new char[] { 'g', 'G' });

            // Month and day must be written with at most two letters each.
            if (monthLast - monthFirst < 2 && dayLast - dayFirst < 2)
            {
                char monthSymbol = '\0';
                // Each symbol is read two characters after its part, skipping one in between; in
                // yyyy'X'M'Y'd'Z' the year gets X, the month Y and the day Z.
                if (monthLast + 2 < pattern.Length)
                    monthSymbol = pattern[monthLast + 2];

                char daySymbol = '\0';
                if (dayLast + 2 < pattern.Length)
                    daySymbol = pattern[dayLast + 2];

                char yearSymbol = '\0';
                if (yearLast + 2 < pattern.Length)
                    yearSymbol = pattern[yearLast + 2];

                char eraSymbol = '\0';
                // The era symbol is taken one character after the era letters, and only when the
                // pattern has any.
                if (eraFirst >= 0 && eraLast + 1 < pattern.Length)
                    eraSymbol = pattern[eraLast + 1];

                // A mask is built only when day, month and year exist and each has a symbol.
                if (monthSymbol != '\0' && daySymbol != '\0' && yearSymbol != '\0' && monthFirst != -1 && dayFirst != -1 && yearFirst != -1)
                {
                    foreignDateSymbols = new Dictionary<Type, char>(3);
                    foreignDateSymbols.Add(typeof(DaySection), daySymbol);
                    foreignDateSymbols.Add(typeof(MonthSection), monthSymbol);
                    foreignDateSymbols.Add(typeof(YearSection), yearSymbol);

                    int yearLength = yearLast - yearFirst + 1;
                    // Four-digit years are used when the pattern has more than two year letters or
                    // the calendar maps the two-digit year 10 below 1000.
                    bool shortEraYears = formatInfo.Calendar.ToFourDigitYear(10) < 1000;
                    string yearPart = (yearLength > 2 || shortEraYears) ? "yyyy" : "yy";

                    List<NonstandardForeignDateMaskAndPostfixSymbolsInfo> parts = new List<NonstandardForeignDateMaskAndPostfixSymbolsInfo>();
                    parts.Add(new NonstandardForeignDateMaskAndPostfixSymbolsInfo(dayFirst, "dd", daySymbol));
                    parts.Add(new NonstandardForeignDateMaskAndPostfixSymbolsInfo(monthFirst, "mm", monthSymbol));
                    parts.Add(new NonstandardForeignDateMaskAndPostfixSymbolsInfo(yearFirst, yearPart, yearSymbol));
                    if (eraFirst >= 0)
                        parts.Add(new NonstandardForeignDateMaskAndPostfixSymbolsInfo(eraFirst, "gg", eraSymbol));

                    // Parts are ordered by first position in the pattern, then each writes its
                    // mask text and symbol; the example pattern gives "yyyyXmmYddZ".
                    parts.Sort((s1, s2) => s1.IndexFirst.CompareTo(s2.IndexFirst));

                    StringBuilder sb = new StringBuilder();
                    foreach (NonstandardForeignDateMaskAndPostfixSymbolsInfo part in parts)
                    {
                        sb.Append(part.PartString);
                        sb.Append(part.PartSymbol);
                    }

                    mask = sb.ToString();
                }
            }

            return mask;
        }

        /// <summary>
        /// A section is numeric when it is a NumberSection, or when its characters are an optional
        /// leading sign followed by digit positions or fixed digit literals.
        /// </summary>
        internal static bool IsSectionNumeric(SectionBase section)
        {
            if (section is NumberSection)
                return true;

            bool hasSign = false;
            bool hasDigit = false;
            for (int i = 0, count = section.DisplayChars.Count; i < count; i++)
            {
                DisplayCharBase displayChar = section.DisplayChars[i];
                char c = displayChar.Char;
                // A sign is allowed only once and only before any non-empty digit; "-nnn" is
                // numeric, while a sign after a filled digit is not.
                if (displayChar.Section.PlusSignChar == c || displayChar.Section.MinusSignChar == c)
                {
                    if (hasSign || hasDigit)
                        return false;

                    hasSign = true;
                }
                else
                {
                    if (!(displayChar is DigitChar))
                    {
                        // A character that is not a DigitChar is accepted only when it is a fixed
                        // literal digit.
                        if (displayChar.IsEditable || !char.IsDigit(c))
                            return false;
                    }

                    if (!DisplayCharBase.IsCharEmpty(c))
                        hasDigit = true;
                }
            }

            return true;
        }

        /// <summary>
        /// Years below 100 are expanded by the calendar's ToFourDigitYear, taken from the format
        /// provider if given or else the current culture; larger years pass through unchanged.
        /// </summary>
        internal static int ConvertToFourYear(int twoYear, IFormatProvider formatProvider)
        {
            if (twoYear < 100)
            {
                if (formatProvider != null)
                {
                    Calendar calendar = EraSupportUtils.GetCalendar(formatProvider);
                    return calendar.ToFourDigitYear(twoYear);
                }

                return CultureInfo.CurrentCulture.Calendar.ToFourDigitYear(twoYear);
            }

            return twoYear;
        }

        /// <summary>
        /// Builds a DateTime from whichever date and time sections the mask has, filling missing
        /// parts from the owner's current value or from defaults.
        /// </summary>
        internal static DateTime GetDateTimeValue(SectionsCollection sections)
        {
            DateTime now = DateTime.Now;
            int day = 1;
            int month = 1;
            int year = now.Year;
            int hour = 0;
            int minute = 0;
            int second = 0;
            bool useDefaults = true;

            MaskInfo maskInfo = sections.MaskInfo;
            // When the owner holds a value convertible to DateTime, its parts become the defaults
            // for sections the mask lacks.
            if (maskInfo != null && maskInfo.Owner != null && maskInfo.MaskEditor != null)
            {
                object ownerValue = maskInfo.Owner.GetValue(maskInfo.OwnerContext);
                if (ownerValue != null)
                    ownerValue = maskInfo.MaskEditor.ValueToDataValue(ownerValue, typeof(DateTime), maskInfo.Owner, maskInfo.OwnerContext);

                if (ownerValue is DateTime)
                {
                    DateTime date = (DateTime)ownerValue;
                    day = date.Day;
                    month = date.Month;
                    year = date.Year;
                    hour = date.Hour;
                    minute = date.Minute;
                    second = date.Second;
                    useDefaults = false;
                }
            }

            MonthSection monthSection = (MonthSection)GetSection(sections, typeof(MonthSection));
            DaySection daySection = (DaySection)GetSection(sections, typeof(DaySection));
            YearSection yearSection = (YearSection)GetSection(sections, typeof(YearSection));
            HourSection hourSection = (HourSection)GetSection(sections, typeof(HourSection));
            MinuteSection minuteSection = (MinuteSection)GetSection(sections, typeof(MinuteSection));
            SecondSection secondSection = (SecondSection)GetSection(sections, typeof(SecondSection));

            // Without an owner date, day and month default to today's when the mask has an hour
            // section and to 1 January otherwise; the year defaults to the current year.
            if (useDefaults)
            {
                day = hourSection != null ? now.Day : 1;
                month = hourSection != null ? now.Month : 1;
            }

            AMPMSection ampmSection = (AMPMSection)GetSection(sections, typeof(AMPMSection));

            // A mask with no date or time section cannot yield a date and throws.
            if (monthSection == null && daySection == null && yearSection == null && hourSection == null && minuteSection == null && secondSection == null)
                throw new Exception(Infragistics.Shared.SR.GetString("LE_Exception_51"));

            int hourValue = hourSection != null ? hourSection.ToInt() : hour;
            // 12-hour conversion: an hour below 12 with the PM text gains 12 and 12 with the AM
            // text becomes 0, so 3 PM is 15 and 12 AM is 0; the text comparison ignores case.
            if (hourSection != null && ampmSection != null)
            {
                if (hourValue < 12)
                {
                    if (ampmSection.PMValue != null && string.Compare(ampmSection.PMValue, ampmSection.GetText(MaskMode.IncludeLiterals), true, CultureInfo.CurrentCulture) == 0)
                        hourValue += 12;
                }
                else if (hourValue == 12 && ampmSection.AMValue != null && string.Compare(ampmSection.AMValue, ampmSection.GetText(MaskMode.IncludeLiterals), true, CultureInfo.CurrentCulture) == 0)
                {
                    hourValue -= 12;
                }
            }

            int yearValue = yearSection != null ? yearSection.GetYear() : year;
            int monthValue = monthSection != null ? monthSection.ToInt() : month;

            // With a month section but no day section, the default day is clamped to the month's
            // length; a default day of 31 with February 2023 becomes 28.
            if (daySection == null && monthSection != null)
            {
                int daysInMonth = DateTime.DaysInMonth(yearValue, monthValue);
                if (day > daysInMonth)
                    day = daysInMonth;
            }

            DateTimeFormatInfo formatInfo = GetDateTimeFormatInfo(maskInfo.FormatProvider);
            int minuteValue = minuteSection != null ? minuteSection.ToInt() : minute;
            int secondValue = secondSection != null ? secondSection.ToInt() : second;

            // The era comes from the era section's text; when the section is missing or its text
            // is unrecognised, the calendar's last era is used.
            EraSection eraSection = (EraSection)GetSection(sections, typeof(EraSection));
            int era = eraSection != null ? EraSupportUtils.GetEra(formatInfo, eraSection.GetText(MaskMode.Raw)) : -1;
            if (era < 0)
                era = EraSupportUtils.GetLastEra(formatInfo);

            Calendar calendar = EraSupportUtils.GetCalendar(formatInfo);
            int dayValue = daySection != null ? daySection.ToInt() : day;

            // keep a partially specified date inside the range of the era
            if (eraSection != null && (monthSection == null || daySection == null))
            {
                DateTime eraMinDate = EraSupportUtils.GetEraMinDate(calendar, era);
                DateTime eraMaxDate = EraSupportUtils.GetEraMaxDate(calendar, era);
                int minYear = calendar.GetYear(eraMinDate);
                int minMonth = calendar.GetMonth(eraMinDate);
                int maxYear = calendar.GetYear(eraMaxDate);
                int maxMonth = calendar.GetMonth(eraMaxDate);

                // At the first or last year of the era, month and day are raised or lowered to the
                // era's boundary date so the calendar accepts them.
                if (yearValue == minYear)
                {
                    monthValue = Math.Max(monthValue, minMonth);
                    if (monthValue == minMonth)
                        dayValue = Math.Max(dayValue, eraMinDate.Day);
                }

                if (yearValue == maxYear)
                {
                    monthValue = Math.Min(monthValue, maxMonth);
                    if (monthValue == maxMonth)
                        dayValue = Math.Min(dayValue, eraMaxDate.Day);
                }
            }

            // The calendar builds the final date, so the year is read within the era; out-of-range
            // parts throw here.
            return calendar.ToDateTime(yearValue, monthValue, dayValue, hourValue, minuteValue, secondValue, 0, era);
        }

        /// <summary>
        /// Concatenates every display character for the given mode; characters that yield '\0' are
        /// dropped, so modes leaving out literals or prompts give shorter text.
        /// </summary>
        internal static string GetText(SectionsCollection sections, MaskMode maskMode, char promptChar, char padChar)
        {
            StringBuilder sb = new StringBuilder(1 + GetTotalNumberOfDisplayChars(sections));
            for (int i = 0, sectionCount = sections.Count; i < sectionCount; i++)
            {
                DisplayCharsCollection displayChars = sections[i].DisplayChars;
                for (int j = 0, charCount = displayChars.Count; j < charCount; j++)
                {
                    DisplayCharBase displayChar = displayChars[j];
                    char c = displayChar.GetChar(maskMode, promptChar, padChar);
                    DigitChar digitChar = displayChar as DigitChar;

                    // An empty digit whose drawn character is '+' is written as '+' and nothing
                    // else for that position.
                    if (digitChar != null && digitChar.IsEmpty)
                    {
                        char drawChar = digitChar.GetDrawChar();
                        if (drawChar == '+')
                        {
                            sb.Append(drawChar);
                            continue;
                        }
                    }

                    if (c != '\0')
                        sb.Append(c);

                    // Digits that carry a group separator in this mode are followed by the
                    // section's comma character.
                    if (digitChar != null && digitChar.ShouldIncludeComma(maskMode))
                    {
                        char commaChar = displayChar.Section.CommaChar;
                        if (commaChar != '\0')
                            sb.Append(commaChar);
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Uses the MaskInfo's prompt and pad characters, or the class defaults when MaskInfo is
        /// null.
        /// </summary>
        internal static string GetText(SectionsCollection sections, MaskMode maskMode, MaskInfo maskInfo)
        {
            return GetText(sections, maskMode,
                maskInfo != null ? maskInfo.PromptChar : DEFAULT_PROMPT_CHAR,
                maskInfo != null ? maskInfo.PadChar : DEFAULT_PAD_CHAR);
        }

        /// <summary>
        /// Sets the text of the sections and returns the number of characters of the text that were used.
        /// </summary>
        public static int SetText(SectionsCollection sections, string text, char promptChar, char padChar)
        {
            // Places text into the sections after erasing them, walking display characters and
            // text together; the return value is how many text characters were consumed.
            if (text == null)
                text = "";

            EraseAllChars(sections);

            int textIndex = 0;
            DisplayCharBase displayChar = GetDisplayCharAtPosition(sections, 0);
            while (displayChar != null && textIndex < text.Length)
            {
                char c = text[textIndex];

                // In Raw data mode with the static skip option set, literal positions are passed
                // over without consuming text.
                if (MaskDataModeRawSetValueSkipsLiterals && sections.MaskInfo.DataMode == MaskMode.Raw && !displayChar.IsEditable)
                {
                    displayChar = displayChar.NextDisplayChar;
                }
                else if (displayChar.MatchChar(c))
                {
                    // A matching character is stored only at editable positions; a matching
                    // literal just consumes the text character.
                    if (displayChar.IsEditable)
                        displayChar.Char = c;

                    textIndex++;
                    displayChar = displayChar.NextDisplayChar;
                }
                else if (promptChar == c || padChar == c)
                {
                    // A prompt or pad character marks an empty position; at an editable position
                    // in IncludePromptChars mode it is consumed, and the display position advances
                    // in every case.
                    if (displayChar.IsEditable && displayChar.MaskInfo.DataMode == MaskMode.IncludePromptChars)
                    {
                        textIndex++;
                    }
                    else
                    {
                        // Otherwise the text character is kept when a later position can match it
                        // or, in IncludePromptChars mode, when an editable position comes next; if
                        // not, it is dropped.
                        bool matchFollows = false;
                        for (DisplayCharBase next = displayChar.NextDisplayChar; next != null; next = next.NextDisplayChar)
                        {
                            if (next.MatchChar(c))
                            {
                                matchFollows = true;
                                break;
                            }

                            if (next.IsEditable)
                            {
                                if (displayChar.MaskInfo.DataMode == MaskMode.IncludePromptChars)
                                    matchFollows = true;
                                break;
                            }
                        }

                        if (!matchFollows)
                            textIndex++;
                    }

                    displayChar = displayChar.NextDisplayChar;
                }
                else if (displayChar is DigitChar && displayChar.Section is NumberSection && displayChar.Section.CommaChar == c)
                {
                    // A group separator inside a number section is skipped in the text without
                    // moving the display position.
                    textIndex++;
                }
                else
                {
                    // Any other mismatch jumps to the next section's first character, leaving the
                    // rest of this one empty; with no next section the loop ends.
                    SectionBase nextSection = displayChar.Section.NextSection;
                    if (nextSection == null)
                        break;

                    displayChar = nextSection.FirstDisplayChar;
                }
            }

            // Each edit section validates itself once the text is placed.
            for (int i = 0, count = sections.Count; i < count; i++)
            {
                EditSectionBase editSection = sections[i] as EditSectionBase;
                if (editSection != null)
                    editSection.ValidateSection();
            }

            return textIndex;
        }

        internal static int SetText(SectionsCollection sections, string text, MaskInfo maskInfo)
        {
            return SetText(sections, text, maskInfo.PromptChar, maskInfo.PadChar);
        }

        /// <summary>
        /// Clears editable positions to '\0' and leaves literals; a null collection is ignored.
        /// </summary>
        internal static void EraseAllChars(SectionsCollection sections)
        {
            if (sections == null)
                return;

            for (int i = 0, sectionCount = sections.Count; i < sectionCount; i++)
            {
                DisplayCharsCollection displayChars = sections[i].DisplayChars;
                for (int j = 0, charCount = displayChars.Count; j < charCount; j++)
                {
                    DisplayCharBase displayChar = displayChars[j];
                    if (displayChar != null && displayChar.IsEditable)
                        displayChar.Char = '\0';
                }
            }
        }

        /// <summary>
        /// Maps an absolute position across sections; with sections of 2, 1 and 2 characters,
        /// position 3 is the first character of the third section; negative or past-the-end
        /// positions give null.
        /// </summary>
        internal static DisplayCharBase GetDisplayCharAtPosition(SectionsCollection sections, int position)
        {
            if (sections == null || position < 0 || sections.Count <= 0)
                return null;

            int start = 0;
            for (int i = 0, count = sections.Count; i < count; i++)
            {
                SectionBase section = sections[i];
                int charCount = section.DisplayChars.Count;
                if (position < start + charCount)
                    return section.DisplayChars[position - start];

                start += charCount;
            }

            return null;
        }

        /// <summary>
        /// Sum of the display characters of all sections; zero for a null or empty collection.
        /// </summary>
        internal static int GetTotalNumberOfDisplayChars(SectionsCollection sections)
        {
            if (sections == null || sections.Count <= 0)
                return 0;

            int total = 0;
            for (int i = 0, count = sections.Count; i < count; i++)
                total += sections[i].DisplayChars.Count;

            return total;
        }

        /// <summary>
        /// Raw digits are converted with the format provider; empty text or a lone sign returns a
        /// boxed int 0 without conversion.
        /// </summary>
        private static object GetWholeNumberValue(SectionsCollection sections, Type wholeNumberType, MaskInfo maskInfo)
        {
            string text = GetText(sections, MaskMode.Raw, maskInfo);
            if (string.IsNullOrEmpty(text) || IsMathemeticalSign(text, maskInfo))
                return 0;

            return Convert.ChangeType(text, wholeNumberType, maskInfo.FormatProvider);
        }

        /// <summary>
        /// True when the text is exactly the culture's negative or positive sign, from the
        /// MaskInfo's provider or else the current culture.
        /// </summary>
        private static bool IsMathemeticalSign(string value, MaskInfo maskInfo)
        {
            if (string.IsNullOrEmpty(value))
                return false;

            IFormatProvider formatProvider = maskInfo != null ? maskInfo.FormatProvider : null;
            NumberFormatInfo numberFormat = formatProvider != null
                ? formatProvider.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo
                : CultureInfo.CurrentCulture.NumberFormat;

            return numberFormat != null && (numberFormat.NegativeSign.Equals(value) || numberFormat.PositiveSign.Equals(value));
        }

        /// <summary>
        /// Digits of numeric sections before the first decimal-separator literal form the integer
        /// part, the last numeric section after it the fraction part; both are joined with the
        /// separator and parsed.
        /// </summary>
        private static double GetDoubleValue(SectionsCollection sections, MaskInfo maskInfo)
        {
            string integerPart = string.Empty;
            string fractionPart = string.Empty;
            bool passedDecimal = false;

            for (int i = 0, count = sections.Count; i < count; i++)
            {
                SectionBase section = sections[i];
                if (IsSectionNumeric(section))
                {
                    if (!passedDecimal)
                        integerPart += section.GetText(MaskMode.Raw);
                    else
                        fractionPart = section.GetText(MaskMode.Raw);
                }
                else if (section is LiteralSection)
                {
                    // Literal sections that do not start with the decimal separator, such as group
                    // separators, are skipped; a second decimal separator abandons the part-wise
                    // parse.
                    if (section.DecimalSeperatorChar != section.DisplayChars[0].Char)
                        continue;

                    if (!passedDecimal)
                    {
                        passedDecimal = true;
                        continue;
                    }

                    integerPart = null;
                    fractionPart = null;
                    break;
                }
                else
                {
                    // A section that is neither numeric nor literal also abandons the part-wise
                    // parse.
                    integerPart = null;
                    fractionPart = null;
                    break;
                }
            }

            if (fractionPart != null && integerPart != null)
            {
                // Sections "1", ",", "234", ".", "56" give parts "1234" and "56", parsed as 1234
                // plus the mask's separator plus 56; without a fraction the integer part is parsed
                // with the current culture.
                try
                {
                    if (fractionPart.Length > 0)
                    {
                        IFormatProvider formatProvider = maskInfo != null ? maskInfo.FormatProvider : null;
                        return double.Parse(integerPart + maskInfo.DecimalSeperatorChar.ToString() + fractionPart, formatProvider);
                    }

                    return double.Parse(integerPart);
                }
                catch (Exception)
                {
                }
            }

            // Fallback parses the whole text in the data mode with the format provider; a failure
            // here propagates to the caller.
            string text = GetText(sections, maskInfo.DataMode, maskInfo);
            return double.Parse(text, maskInfo.FormatProvider);
        }

        private static float GetFloatValue(SectionsCollection sections, MaskInfo maskInfo)
        {
            double value = GetDoubleValue(sections, maskInfo);
            return (float)value;
        }

        /// <summary>
        /// Same part-wise parse as GetDoubleValue, producing a decimal and accepting currency
        /// styles when a fraction is present.
        /// </summary>
        private static decimal GetCurrencyValue(SectionsCollection sections, MaskInfo maskInfo)
        {
            string integerPart = string.Empty;
            string fractionPart = string.Empty;
            bool passedDecimal = false;

            for (int i = 0, count = sections.Count; i < count; i++)
            {
                SectionBase section = sections[i];
                if (IsSectionNumeric(section))
                {
                    if (!passedDecimal)
                        integerPart += section.GetText(MaskMode.Raw);
                    else
                        fractionPart = section.GetText(MaskMode.Raw);
                }
                else if (section is LiteralSection)
                {
                    if (section.DecimalSeperatorChar != section.DisplayChars[0].Char)
                        continue;

                    if (!passedDecimal)
                    {
                        passedDecimal = true;
                        continue;
                    }

                    integerPart = null;
                    fractionPart = null;
                    break;
                }
                else
                {
                    integerPart = null;
                    fractionPart = null;
                    break;
                }
            }

            if (fractionPart != null && integerPart != null)
            {
                try
                {
                    if (fractionPart.Length > 0)
                    {
                        // Parts are joined with the mask's decimal separator, or the current
                        // culture's currency separator when MaskInfo is null.
                        string decimalSeparator = maskInfo != null
                            ? maskInfo.DecimalSeperatorChar.ToString()
                            : CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
                        IFormatProvider formatProvider = maskInfo != null ? maskInfo.FormatProvider : null;
                        return decimal.Parse(integerPart + decimalSeparator + fractionPart, NumberStyles.Currency, formatProvider);
                    }

                    return decimal.Parse(integerPart);
                }
                catch (Exception)
                {
                }
            }

            string text = GetText(sections, maskInfo.DataMode, maskInfo);
            return decimal.Parse(text, maskInfo.FormatProvider);
        }

        /// <summary>
        /// Reads the typed value from a clone of the sections, so validation and the losing-focus
        /// auto-fill run on the copy and leave the live sections untouched.
        /// </summary>
        internal static object GetDataValue(MaskInfo maskInfo)
        {
            Type dataType = Utilities.GetUnderlyingType(maskInfo.DataType);
            SectionsCollection sections = maskInfo.Sections.Clone();
            ValidateAllSections(sections, true);

            try
            {
                if (typeof(DateTime) == dataType)
                    return GetDateTimeValue(sections);

                if (typeof(double) == dataType)
                    return GetDoubleValue(sections, maskInfo);

                if (typeof(float) == dataType)
                    return GetFloatValue(sections, maskInfo);

                if (typeof(byte) == dataType || typeof(sbyte) == dataType || typeof(short) == dataType || typeof(ushort) == dataType ||
                    typeof(int) == dataType || typeof(uint) == dataType || typeof(long) == dataType || typeof(ulong) == dataType)
                    return GetWholeNumberValue(sections, dataType, maskInfo);

                if (typeof(decimal) == dataType)
                    return GetCurrencyValue(sections, maskInfo);

                if (typeof(string) == dataType)
                    return GetText(sections, maskInfo.DataMode, maskInfo);

                // Unsupported types throw inside the try, so every failure, parse errors included,
                // reaches the caller wrapped in one Exception with the cause as inner exception.
                throw new ArgumentException(Infragistics.Shared.SR.GetString("LER_ArgumentException_146", new object[] { dataType.Name }), "dataType");
            }
            catch (Exception exception)
            {
                throw new Exception(Infragistics.Shared.SR.GetString("LE_Exception_53"), exception);
            }
        }

        internal static SectionBase GetSection(SectionsCollection sections, Type sectionType)
        {
            int index = 0;
            return GetSection(sections, sectionType, ref index);
        }

        /// <summary>
        /// Returns the first section at or after index whose type is sectionType or derives from
        /// it, and writes its position back to index; null if none.
        /// </summary>
        internal static SectionBase GetSection(SectionsCollection sections, Type sectionType, ref int index)
        {
            if (sections == null)
                return null;

            for (int i = index, count = sections.Count; i < count; i++)
            {
                SectionBase section = sections[i];
                Type type = section.GetType();
                if (type == sectionType || sectionType.IsAssignableFrom(type))
                {
                    index = i;
                    return section;
                }
            }

            return null;
        }

        /// <summary>
        /// With date or time sections, each present section gets its part of the date; otherwise
        /// the date is formatted with MaskInfo.Format and placed with SetText.
        /// </summary>
        private static void SetDateTimeValue(SectionsCollection sections, DateTime date, MaskInfo maskInfo)
        {
            MonthSection monthSection = (MonthSection)GetSection(sections, typeof(MonthSection));
            DaySection daySection = (DaySection)GetSection(sections, typeof(DaySection));
            YearSection yearSection = (YearSection)GetSection(sections, typeof(YearSection));
            HourSection hourSection = (HourSection)GetSection(sections, typeof(HourSection));
            MinuteSection minuteSection = (MinuteSection)GetSection(sections, typeof(MinuteSection));
            SecondSection secondSection = (SecondSection)GetSection(sections, typeof(SecondSection));
            AMPMSection ampmSection = (AMPMSection)GetSection(sections, typeof(AMPMSection));
            EraSection eraSection = (EraSection)GetSection(sections, typeof(EraSection));

            if (yearSection != null || monthSection != null || daySection != null || hourSection != null ||
                eraSection != null || minuteSection != null || secondSection != null)
            {
                // The era is written first because, with an era section, the year is written as
                // the calendar's year within that era.
                if (eraSection != null)
                {
                    DateTimeFormatInfo formatInfo = GetDateTimeFormatInfo(maskInfo.FormatProvider);
                    string eraName = EraSupportUtils.GetEraName(eraSection, formatInfo, date);
                    eraSection.SetText(eraName);
                }

                if (yearSection != null)
                {
                    // Years are zero-padded to the section's digit count; 7 in a four-digit
                    // section becomes "0007".
                    if (eraSection != null)
                        yearSection.SetText(GetDateTimeFormatInfo(maskInfo.FormatProvider).Calendar.GetYear(date).ToString().PadLeft(yearSection.NumberOfDigits, '0'));
                    else
                        yearSection.SetText(date.Year.ToString().PadLeft(yearSection.NumberOfDigits, '0'));
                }

                if (monthSection != null)
                    monthSection.SetText(date.Month.ToString().PadLeft(monthSection.NumberOfDigits, '0'));

                if (daySection != null)
                    daySection.SetText(date.Day.ToString().PadLeft(daySection.NumberOfDigits, '0'));

                if (ampmSection != null)
                    ampmSection.SetText(date.Hour >= 12 ? ampmSection.PMValue : ampmSection.AMValue);

                if (hourSection != null)
                {
                    // With an AM/PM section the hour is written on a 12-hour clock: 0 becomes 12
                    // and 13 to 23 lose 12.
                    if (ampmSection != null)
                    {
                        int hour = date.Hour;
                        if (hour == 0)
                            hour = 12;
                        if (hour > 12)
                            hour -= 12;

                        hourSection.SetText(hour.ToString());
                    }
                    else
                    {
                        hourSection.SetText(date.Hour.ToString());
                    }
                }

                if (minuteSection != null)
                    minuteSection.SetText(date.Minute.ToString());

                if (secondSection != null)
                    secondSection.SetText(date.Second.ToString());
            }
            else
            {
                SetText(sections, date.ToString(maskInfo.Format, maskInfo.FormatProvider), maskInfo);
            }
        }

        /// <summary>
        /// With number or fraction sections the value is rounded to the fraction digit count and
        /// split into integer and fraction parts written separately; otherwise formatted text is
        /// placed with SetText.
        /// </summary>
        private static void SetCurrencyValue(SectionsCollection sections, decimal val, MaskInfo maskInfo)
        {
            NumberSection numberSection = (NumberSection)GetSection(sections, typeof(NumberSection));
            FractionPart fractionPart = (FractionPart)GetSection(sections, typeof(FractionPart));

            if (numberSection != null || fractionPart != null)
            {
                EraseAllChars(sections);
                // Rounding is away from zero to the number of fraction positions, or 0 without a
                // fraction part; 1.005 with two positions becomes 1.01.
                val = Math.Round(val, fractionPart != null ? fractionPart.DisplayChars.Count : 0, MidpointRounding.AwayFromZero);

                decimal integerValue = val;
                decimal fractionValue = 0.0m;
                if (val >= 0.0m)
                {
                    integerValue = decimal.Floor(val);
                    fractionValue = val - integerValue;

                    if (numberSection != null)
                        numberSection.SetText(integerValue.ToString());

                    if (fractionPart != null)
                        fractionPart.SetFractionValue((double)fractionValue);
                }
                else
                {
                    // Negative values round the integer toward zero and keep a positive fraction;
                    // -3.25 gives "-3" and 0.25, and -0.5 gives "-0" and 0.5 so the sign is kept.
                    integerValue = decimal.Floor(val);
                    if (integerValue != val)
                    {
                        integerValue++;
                        fractionValue = -val + integerValue;
                    }

                    if (numberSection != null)
                        numberSection.SetText(0.0m == integerValue ? "-0" : integerValue.ToString());

                    if (fractionPart != null)
                        fractionPart.SetFractionValue((double)fractionValue);
                }

                return;
            }

            // A leading "0." is shortened to ".", so "0.25" is placed as ".25"; the fraction
            // section is then zero-padded.
            string text = val.ToString(maskInfo.Format, maskInfo.FormatProvider);
            if (text.Length > 2 && text.StartsWith("0."))
                text = text.Remove(0, 1);

            SetText(sections, text, maskInfo);

            FractionPart fraction = (FractionPart)GetSection(sections, typeof(FractionPart));
            if (fraction != null)
                fraction.PadWithZero();
        }

        private static void SetDoubleValue(SectionsCollection sections, double val, MaskInfo maskInfo)
        {
            NumberSection numberSection = (NumberSection)GetSection(sections, typeof(NumberSection));
            FractionPart fractionPart = (FractionPart)GetSection(sections, typeof(FractionPart));

            if (numberSection != null || fractionPart != null)
            {
                EraseAllChars(sections);
                // Math.Round accepts at most 15 fractional digits, so the digit count is capped at
                // 15.
                val = Math.Round(val, fractionPart != null ? Math.Min(fractionPart.DisplayChars.Count, 15) : 0);

                double integerValue = val;
                double fractionValue = 0d;
                if (val >= 0d)
                {
                    integerValue = Math.Floor(val);
                    fractionValue = val - integerValue;

                    // Splitting works as in SetCurrencyValue; non-negative integer parts are
                    // formatted with G17, negative ones with the default ToString.
                    if (numberSection != null)
                        numberSection.SetText(integerValue.ToString("G17"));

                    if (fractionPart != null)
                        fractionPart.SetFractionValue(fractionValue);
                }
                else
                {
                    integerValue = Math.Floor(val);
                    if (integerValue != val)
                    {
                        integerValue++;
                        fractionValue = -val + integerValue;
                    }

                    if (numberSection != null)
                        numberSection.SetText(0d == integerValue ? "-0" : integerValue.ToString());

                    if (fractionPart != null)
                        fractionPart.SetFractionValue(fractionValue);
                }

                return;
            }

            string text = val.ToString(maskInfo.Format, maskInfo.FormatProvider);
            if (text.Length > 2 && text.StartsWith("0."))
                text = text.Remove(0, 1);

            SetText(sections, text, maskInfo);

            FractionPart fraction = (FractionPart)GetSection(sections, typeof(FractionPart));
            if (fraction != null)
                fraction.PadWithZero();
        }

        private static void SetFloatValue(SectionsCollection sections, float val, MaskInfo maskInfo)
        {
            SetDoubleValue(sections, val, maskInfo);
        }

        /// <summary>
        /// Null or DBNull clears the sections, unsupported target types throw, and other values are
        /// converted to the target type before being written by type.
        /// </summary>
        internal static void SetDataValue(SectionsCollection sections, Type dataType, object val, MaskInfo maskInfo)
        {
            if (val == null || val is DBNull)
            {
                SetText(sections, "", maskInfo);
                return;
            }

            if (!SupportsDataType(dataType))
                throw new ArgumentException(Infragistics.Shared.SR.GetString("LER_ArgumentException_146", new object[] { dataType.Name }), "dataType");

            dataType = Utilities.GetUnderlyingType(dataType);

            // For a string target, doubles and floats first become fixed-point text with 17
            // decimals, and a DateTime is written through the date and time sections directly.
            if (dataType == typeof(string))
            {
                Type valueType = val.GetType();
                if (valueType == typeof(double))
                {
                    val = ((double)val).ToString("F17", maskInfo.FormatProvider);
                }
                else if (valueType == typeof(float))
                {
                    val = ((float)val).ToString("F17", maskInfo.FormatProvider);
                }
                else if (valueType == typeof(DateTime))
                {
                    SetDateTimeValue(sections, (DateTime)val, maskInfo);
                    ValidateAllSections(sections);
                    return;
                }
            }

            // Values of another type are converted with Convert.ChangeType using the mask's format
            // provider; an impossible conversion throws.
            if (val.GetType() != dataType)
                val = Convert.ChangeType(val, dataType, maskInfo.FormatProvider);

            if (typeof(DateTime) == dataType)
                SetDateTimeValue(sections, (DateTime)val, maskInfo);
            else if (typeof(decimal) == dataType)
                SetCurrencyValue(sections, (decimal)val, maskInfo);
            else if (typeof(double) == dataType)
                SetDoubleValue(sections, (double)val, maskInfo);
            else if (typeof(float) == dataType)
                SetFloatValue(sections, (float)val, maskInfo);
            else if (typeof(string) == dataType)
                SetText(sections, (string)val, maskInfo);
            else if (typeof(byte) == dataType || typeof(sbyte) == dataType || typeof(short) == dataType || typeof(ushort) == dataType ||
                typeof(int) == dataType || typeof(uint) == dataType || typeof(long) == dataType || typeof(ulong) == dataType)
                SetText(sections, val.ToString(), maskInfo);
            else
                throw new ArgumentException(Infragistics.Shared.SR.GetString("LER_ArgumentException_146", new object[] { dataType.Name }), "dataType");

            // All sections are validated after writing, without the losing-focus auto-fill.
            ValidateAllSections(sections);
        }

        internal static bool ValidateAllSections(SectionsCollection sections)
        {
            return ValidateAllSections(sections, false);
        }

        /// <summary>
        /// Checks a clone of the sections, including the losing-focus auto-fill, so the live
        /// sections stay unchanged; the out message names the failure and is empty on success.
        /// </summary>
        internal static bool IsInputValid(SectionsCollection sections, out string MaskValidationErrorMessage)
        {
            sections = sections.Clone();
            ValidateAllSections(sections, true);

            MaskValidationErrorMessage = Infragistics.Shared.SR.GetString("MaskValidationErrorInputDoesNotMatchMask");

            for (int i = 0, count = sections.Count; i < count; i++)
            {
                EditSectionBase editSection = sections[i] as EditSectionBase;
                // An empty number section is skipped, so an empty numeric field does not fail the
                // section check.
                if (editSection != null && typeof(NumberSection) == editSection.GetType())
                {
                    string text = ((NumberSection)editSection).GetText(MaskMode.Raw);
                    if (text == null || text.Length == 0)
                        continue;
                }

                if (editSection != null && !editSection.ValidateSection(false))
                    return false;
            }

            MaskValidationErrorMessage = Infragistics.Shared.SR.GetString("MaskValidationErrorInvalidDate");

            MonthSection monthSection = GetSection(sections, typeof(MonthSection)) as MonthSection;
            DaySection daySection = GetSection(sections, typeof(DaySection)) as DaySection;
            YearSection yearSection = GetSection(sections, typeof(YearSection)) as YearSection;
            EraSection eraSection = GetSection(sections, typeof(EraSection)) as EraSection;

            MaskInfo maskInfo = sections.MaskInfo;
            IFormatProvider formatProvider = maskInfo != null ? maskInfo.FormatProvider : null;
            DateTimeFormatInfo formatInfo = GetDateTimeFormatInfo(formatProvider);
            Calendar calendar = formatInfo != null ? formatInfo.Calendar : null;

            // For the Gregorian calendar, or when none is found, day and month are checked
            // arithmetically; other calendars are checked by building the date.
            if (calendar == null || calendar is GregorianCalendar)
            {
                if (monthSection != null && daySection != null)
                {
                    int month = monthSection.ToInt();
                    int day = daySection.ToInt();

                    if (month == 2 && day > 29)
                        return false;

                    // 30 + (month + (month < 8 ? 0 : 1)) % 2 gives 31 for months 1, 3, 5, 7, 8,
                    // 10, 12 and 30 otherwise; month 9 gives 30 + 10 % 2 = 30, month 8 gives 31.
                    int maxDays = 30 + (month + (month < 8 ? 0 : 1)) % 2;
                    if (day > maxDays)
                    {
                        MaskValidationErrorMessage = Infragistics.Shared.SR.GetString("MaskValidationErrorInvalidDayOfMonth");
                        return false;
                    }

                    // With a year section the exact month length is used, so 29 February fails in
                    // a non-leap year.
                    if (yearSection != null)
                    {
                        int year = yearSection.GetYear();
                        if (day > DateTime.DaysInMonth(year, month))
                        {
                            MaskValidationErrorMessage = Infragistics.Shared.SR.GetString("MaskValidationErrorInvalidDayOfMonth");
                            return false;
                        }
                    }
                }
            }
            else if (monthSection != null || daySection != null || yearSection != null || eraSection != null)
            {
                // Only ArgumentOutOfRangeException counts as an invalid date; its message becomes
                // the error message.
                try
                {
                    GetDateTimeValue(sections);
                }
                catch (ArgumentOutOfRangeException exception)
                {
                    MaskValidationErrorMessage = exception.Message;
                    return false;
                }
            }

            MaskValidationErrorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Validates edit sections and zero-pads fraction parts of entered numbers; with
        /// loosingFocus it also auto-fills empty date and time parts and the AM/PM section.
        /// </summary>
        internal static bool ValidateAllSections(SectionsCollection sections, bool loosingFocus)
        {
            bool isValid = true;

            for (int i = 0, count = sections.Count; i < count; i++)
            {
                EditSectionBase editSection = sections[i] as EditSectionBase;
                // Once isValid is false, the && no longer calls ValidateSection on the remaining
                // sections.
                if (editSection != null)
                    isValid = isValid && editSection.ValidateSection();

                // A fraction part is padded with zeros when its number section or the fraction
                // itself has text; "12." becomes "12.00" with two fraction positions.
                if (editSection is FractionPart)
                {
                    NumberSection numberSection = editSection.PrevEditSection as NumberSection;
                    bool hasValue = false;

                    if (numberSection != null)
                    {
                        string text = numberSection.GetText(MaskMode.Raw);
                        if (text != null && text.Length > 0)
                            hasValue = true;
                    }

                    if (!hasValue)
                    {
                        string text = ((FractionPart)editSection).GetText(MaskMode.Raw);
                        if (text != null && text.Length > 0)
                            hasValue = true;
                    }

                    if (hasValue)
                        ((FractionPart)editSection).PadWithZero();
                }
            }

            if (loosingFocus)
            {
                AutoFillDate autoFillDate = sections.MaskedEdit.AutoFillDate;
                DateTime now = DateTime.Now;
                MonthSection monthSection = (MonthSection)GetSection(sections, typeof(MonthSection));
                DaySection daySection = (DaySection)GetSection(sections, typeof(DaySection));
                YearSection yearSection = (YearSection)GetSection(sections, typeof(YearSection));

                // An empty month is filled with the current month only for MonthAndYear and only
                // when a day was entered.
                if (monthSection != null && monthSection.IsEmpty && daySection != null && !daySection.IsEmpty &&
                    autoFillDate == Infragistics.Win.UltraWinMaskedEdit.AutoFillDate.MonthAndYear)
                    monthSection.SetText(now.Month.ToString());

                // An empty year is filled with the current year for Year or MonthAndYear when the
                // month is entered and the day is entered or absent.
                if (yearSection != null && yearSection.IsEmpty && monthSection != null && !monthSection.IsEmpty &&
                    (daySection == null || !daySection.IsEmpty))
                {
                    if (autoFillDate == Infragistics.Win.UltraWinMaskedEdit.AutoFillDate.Year ||
                        autoFillDate == Infragistics.Win.UltraWinMaskedEdit.AutoFillDate.MonthAndYear)
                        yearSection.SetText(now.Year.ToString());
                }

                AutoFillTime autoFillTime = sections.MaskedEdit.AutoFillTime;
                if (autoFillTime != Infragistics.Win.UltraWinMaskedEdit.AutoFillTime.None)
                {
                    // Empty time parts take the current time or midnight; on a 12-hour mask hour 0
                    // becomes 12 and 15 becomes 3, and AM/PM follows the 24-hour value.
                    TimeSpan time = autoFillTime == Infragistics.Win.UltraWinMaskedEdit.AutoFillTime.CurrentTime
                        ? now.TimeOfDay
                        : TimeSpan.Zero;

                    HourSection hourSection = GetSection(sections, typeof(HourSection)) as HourSection;
                    MinuteSection minuteSection = GetSection(sections, typeof(MinuteSection)) as MinuteSection;
                    SecondSection secondSection = GetSection(sections, typeof(SecondSection)) as SecondSection;
                    AMPMSection ampmSection = GetSection(sections, typeof(AMPMSection)) as AMPMSection;
                    bool twelveHourClock = ampmSection != null;

                    if (hourSection != null && hourSection.IsEmpty)
                    {
                        int hours = time.Hours;
                        if (twelveHourClock)
                            hours = hours == 0 ? 12 : hours > 12 ? hours - 12 : hours;

                        hourSection.SetText(hours.ToString());
                    }

                    if (minuteSection != null && minuteSection.IsEmpty)
                        minuteSection.SetText(time.Minutes.ToString());

                    if (secondSection != null && secondSection.IsEmpty)
                        secondSection.SetText(time.Seconds.ToString());

                    if (ampmSection != null && ampmSection.IsEmpty)
                        ampmSection.SetText(time.Hours < 12 ? ampmSection.AMValue : ampmSection.PMValue);
                }
            }

            // When formatted text is shown while unfocused and the mask has a format, a missing
            // AM/PM is taken from the hour, 12 or more giving PM; errors here are ignored.
            if (isValid && loosingFocus && sections.MaskInfo != null && sections.MaskedEdit != null &&
                sections.MaskedEdit.DisplayFormattedTextWhenNotFocused && sections.MaskInfo.HasFormat)
            {
                try
                {
                    AMPMSection ampmSection = (AMPMSection)GetSection(sections, typeof(AMPMSection));
                    HourSection hourSection = (HourSection)GetSection(sections, typeof(HourSection));
                    if (ampmSection != null && hourSection != null && ampmSection.IsEmpty && !hourSection.IsEmpty)
                    {
                        if (hourSection.ToInt() >= 12)
                            ampmSection.SetText(ampmSection.PMValue);
                        else
                            ampmSection.SetText(ampmSection.AMValue);
                    }
                }
                catch
                {
                }
            }

            return isValid;
        }

        /// <summary>
        /// Guesses a type from the mask: DateTime for month with day or year, or hour with minute;
        /// decimal for one integer and one fraction section around a decimal separator; int for one
        /// integer section; string otherwise.
        /// </summary>
        private static Type DeduceEditAsType(SectionsCollection sections)
        {
            Type type = null;
            try
            {
                MonthSection monthSection = (MonthSection)GetSection(sections, typeof(MonthSection));
                DaySection daySection = (DaySection)GetSection(sections, typeof(DaySection));
                YearSection yearSection = (YearSection)GetSection(sections, typeof(YearSection));
                HourSection hourSection = (HourSection)GetSection(sections, typeof(HourSection));
                MinuteSection minuteSection = (MinuteSection)GetSection(sections, typeof(MinuteSection));

                bool hasDate = (monthSection != null && daySection != null) || (monthSection != null && yearSection != null);
                bool hasTime = hourSection != null && minuteSection != null;
                if (hasDate || hasTime)
                    type = typeof(DateTime);

                if (type == null)
                {
                    bool hasIntegerPart = false;
                    bool hasFractionPart = false;
                    bool passedDecimal = false;

                    for (int i = 0, count = sections.Count; i < count; i++)
                    {
                        SectionBase section = sections[i];
                        if (section is NumberSection)
                        {
                            if (!passedDecimal)
                            {
                                if (hasIntegerPart)
                                {
                                    hasIntegerPart = false;
                                    hasFractionPart = false;
                                    break;
                                }

                                hasIntegerPart = true;
                            }
                            else
                            {
                                if (hasFractionPart)
                                {
                                    hasIntegerPart = false;
                                    hasFractionPart = false;
                                    break;
                                }

                                hasFractionPart = true;
                            }
                        }
                        else
                        {
                            // Single-character literals may be the decimal separator, once only,
                            // or a comma; other literals are allowed only before the integer part;
                            // "nnn.nn" gives decimal, "nnn" int and "nnn-nnn" string.
                            if (section is LiteralSection && section.DisplayChars.Count == 1)
                            {
                                char c = section.DisplayChars[0].Char;
                                if (section.DecimalSeperatorChar == c)
                                {
                                    if (passedDecimal)
                                    {
                                        hasIntegerPart = false;
                                        hasFractionPart = false;
                                        break;
                                    }

                                    passedDecimal = true;
                                    continue;
                                }

                                if (section.CommaChar == c || !hasIntegerPart)
                                    continue;

                                hasIntegerPart = false;
                                hasFractionPart = false;
                                break;
                            }

                            if (hasIntegerPart || passedDecimal || !(section is LiteralSection))
                            {
                                hasIntegerPart = false;
                                hasFractionPart = false;
                                break;
                            }
                        }
                    }

                    if (hasIntegerPart && hasFractionPart)
                        type = typeof(decimal);
                    else if (hasIntegerPart)
                        type = typeof(int);
                }

                if (type == null && sections.Count > 0)
                    type = typeof(string);
            }
            catch (Exception)
            {
            }

            // An exception while inspecting sections is swallowed and the type found so far,
            // possibly null, is returned.
            return type;
        }

        #endregion //Mask helpers

        #region Focus and caret

        internal bool InternalInMouseDownGivingFocusToControl
        {
            get { return this.inMouseDownGivingFocusToControl; }
            set { this.inMouseDownGivingFocusToControl = value; }
        }

        private void OnControlGotFocus(object sender, EventArgs e)
        {
            // Gaining focus rebuilds child elements and, unless focus came from a mouse down,
            // scrolls the caret's character into view, then restarts caret blinking.
            EditorWithMaskEmbeddableUIElement element = this.MaskedEditElementBeingEdited;
            if (element == null)
                return;

            element.DirtyChildElements();

            if (!this.inMouseDownGivingFocusToControl && this.IsInEditMode)
            {
                EditInfo editInfo = this.EditInfo;
                if (editInfo != null)
                    editInfo.ScrollDisplayCharIntoView(editInfo.CaretPosition);
            }

            if (this.SupportsSelectableText)
            {
                this.showHideCaretFlag = true;
                if (NativeWindowMethods.CaretBlinkTime > 0)
                    this.CaretTimer.Start();
            }
        }

        private void OnControlLeave(object sender, EventArgs e)
        {
            // Leaving validates all sections; in edit mode with an era section and valid input,
            // the date is rewritten when the entered era differs from the era the date falls in.
            EditInfo editInfo = this.EditInfo;
            if (editInfo != null)
                editInfo.ValidateAllSections();

            if (!this.IsInEditMode)
                return;

            // make sure the era matches the entered date
            SectionsCollection sections = this.Sections;
            string errorMessage;
            EraSection eraSection = GetSection(sections, typeof(EraSection)) as EraSection;
            if (eraSection != null && IsInputValid(sections, out errorMessage))
            {
                MaskInfo maskInfo = sections.MaskInfo;
                DateTimeFormatInfo formatInfo = GetDateTimeFormatInfo(maskInfo.FormatProvider);
                int enteredEra = EraSupportUtils.GetEra(formatInfo, eraSection.GetText(MaskMode.Raw));
                Calendar calendar = EraSupportUtils.GetCalendar(formatInfo);

                DateTime? date = null;
                try
                {
                    // A date that cannot be built leaves date null and skips the era correction.
                    date = GetDateTimeValue(sections);
                }
                catch
                {
                }

                if (date.HasValue)
                {
                    int actualEra = calendar.GetEra(date.Value);
                    if (enteredEra != actualEra)
                        SetDateTimeValue(sections, date.Value, maskInfo);
                }
            }
        }

        /// <summary>
        /// Losing focus validates with auto-fill, calls EnsureMaskEditAreaFilled, then stops caret
        /// blinking with the caret flag cleared.
        /// </summary>
        private void OnControlLostFocus(object sender, EventArgs e)
        {
            EditorWithMaskEmbeddableUIElement element = this.MaskedEditElementBeingEdited;
            if (element != null)
            {
                element.DirtyChildElements();

                EditInfo editInfo = element.EditInfo;
                if (editInfo != null)
                {
                    editInfo.ValidateAllSections(true);
                    editInfo.EnsureMaskEditAreaFilled();
                }
            }

            this.showHideCaretFlag = false;
            this.CaretTimer.Stop();
        }

        /// <summary>
        /// Created on first use with the system caret blink time, or 500 ms when that is not
        /// positive; it starts disabled.
        /// </summary>
        private System.Windows.Forms.Timer CaretTimer
        {
            get
            {
                if (this.caretTimer == null)
                {
                    this.caretTimer = Utilities.CreateTimer();

                    int interval = NativeWindowMethods.CaretBlinkTime;
                    if (interval <= 0)
                        interval = DEFAULT_CARET_INTERVAL;

                    this.caretTimer.Interval = interval;
                    this.caretTimer.Enabled = false;
                    this.caretTimer.Tick += new EventHandler(this.CaretTimerTick);
                }

                return this.caretTimer;
            }
        }

        internal void InternalSetShowHideCaretFlag(bool val)
        {
            this.showHideCaretFlag = val;
        }

        internal bool ShowHideCaretFlag
        {
            get { return this.showHideCaretFlag; }
        }

        /// <summary>
        /// Stops itself once editing ended or text is not selectable; otherwise shows or hides the
        /// caret by the flag and flips it, so ticks alternate.
        /// </summary>
        private void CaretTimerTick(object sender, EventArgs e)
        {
            if (!this.IsInEditMode || !this.SupportsSelectableText)
            {
                this.CaretTimer.Stop();
                this.showHideCaretFlag = false;
                return;
            }

            EditorWithMaskEmbeddableUIElement element = this.MaskedEditElementBeingEdited;
            if (element != null)
            {
                if (this.showHideCaretFlag)
                    element.EditInfo.ShowCaret();
                else
                    element.EditInfo.HideCaret();
            }

            this.showHideCaretFlag = !this.showHideCaretFlag;
        }

        internal CaretManager CaretManagerInstance
        {
            get { return this.caretManager; }
        }

        #endregion //Focus and caret

        #region Event raising

        internal void OnInvalidOperation(InvalidOperationEventArgs e)
        {
            if (this.InvalidOperation != null)
                this.InvalidOperation(this, e);
        }

        internal void OnInvalidChar(InvalidCharEventArgs e)
        {
            if (this.InvalidChar != null)
                this.InvalidChar(this, e);
        }

        /// <summary>
        /// Raises InvalidOperation and beeps when e.Beep is true after the handlers ran.
        /// </summary>
        internal void IllegalOperation(string message)
        {
            InvalidOperationEventArgs e = new InvalidOperationEventArgs(message);
            this.OnInvalidOperation(e);
            if (e.Beep)
                this.Beep();
        }

        #endregion //Event raising

        #region Appearance resolution

        /// <summary>
        /// Overloads taking an element pass its owner and context, or nulls, which make the full
        /// overload return without resolving anything.
        /// </summary>
        internal void ResolveMaskLiteralsAppearance(ref AppearanceData appData, ref AppearancePropFlags propFlags, EditorWithMaskEmbeddableUIElement maskedEditEmbeddableElement)
        {
            this.ResolveMaskLiteralsAppearance(ref appData, ref propFlags,
                maskedEditEmbeddableElement != null ? maskedEditEmbeddableElement.Owner : null,
                maskedEditEmbeddableElement != null ? maskedEditEmbeddableElement.OwnerContext : null);
        }

        internal void ResolveMaskLiteralsAppearance(ref AppearanceData appData, ref AppearancePropFlags propFlags, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            bool hasRoleorElementSpecificAppearance;
            this.ResolveMaskLiteralsAppearance(ref appData, ref propFlags, owner, ownerContext, out hasRoleorElementSpecificAppearance);
        }

        /// <summary>
        /// Order follows the role's ResolutionOrderInfo: role before, the owner's MaskLiterals
        /// area, role after; the out flag tells whether the role or the owner supplied anything
        /// specific.
        /// </summary>
        internal void ResolveMaskLiteralsAppearance(ref AppearanceData appData, ref AppearancePropFlags propFlags, EmbeddableEditorOwnerBase owner, object ownerContext, out bool hasRoleorElementSpecificAppearance)
        {
            hasRoleorElementSpecificAppearance = false;
            if (owner == null)
                return;

            ResolutionOrderInfo order;
            UIRole role = StyleUtilities.GetCachedRoleHelper(ref this.cachedLiteralRole, owner, ownerContext, "MaskLiteralChar", out order);

            if (order.UseStyleBefore && role != null)
            {
                role.ResolveAppearance(ref appData, ref propFlags, RoleState.Normal);
                hasRoleorElementSpecificAppearance = role.HasRoleSpecificAppearance;
            }

            if (order.UseControlInfo)
            {
                AppearancePropFlags flagsBefore = propFlags;
                owner.ResolveAppearance(ownerContext, ref appData, ref propFlags, EmbeddableEditorArea.MaskLiterals);
                // A change in propFlags shows the owner resolved at least one requested property.
                if (flagsBefore != propFlags)
                    hasRoleorElementSpecificAppearance = true;
            }

            if (order.UseStyleAfter && role != null)
            {
                role.ResolveAppearance(ref appData, ref propFlags, RoleState.Normal);
                if (!hasRoleorElementSpecificAppearance)
                    hasRoleorElementSpecificAppearance = role.HasRoleSpecificAppearance;
            }
        }

        internal void ResolvePromptCharAppearance(ref AppearanceData appData, ref AppearancePropFlags propFlags, EditorWithMaskEmbeddableUIElement maskedEditEmbeddableElement)
        {
            this.ResolvePromptCharAppearance(ref appData, ref propFlags,
                maskedEditEmbeddableElement != null ? maskedEditEmbeddableElement.Owner : null,
                maskedEditEmbeddableElement != null ? maskedEditEmbeddableElement.OwnerContext : null);
        }

        internal void ResolvePromptCharAppearance(ref AppearanceData appData, ref AppearancePropFlags propFlags, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            bool hasRoleorElementSpecificAppearance;
            this.ResolvePromptCharAppearance(ref appData, ref propFlags, owner, ownerContext, out hasRoleorElementSpecificAppearance);
        }

        /// <summary>
        /// Same three-step resolution for the prompt character, using the MaskPromptChar role and
        /// the Prompt area.
        /// </summary>
        internal void ResolvePromptCharAppearance(ref AppearanceData appData, ref AppearancePropFlags propFlags, EmbeddableEditorOwnerBase owner, object ownerContext, out bool hasRoleorElementSpecificAppearance)
        {
            hasRoleorElementSpecificAppearance = false;
            if (owner == null)
                return;

            ResolutionOrderInfo order;
            UIRole role = StyleUtilities.GetCachedRoleHelper(ref this.cachedPromptRole, owner, ownerContext, "MaskPromptChar", out order);

            if (order.UseStyleBefore && role != null)
            {
                role.ResolveAppearance(ref appData, ref propFlags, RoleState.Normal);
                hasRoleorElementSpecificAppearance = role.HasRoleSpecificAppearance;
            }

            if (order.UseControlInfo)
            {
                AppearancePropFlags flagsBefore = propFlags;
                owner.ResolveAppearance(ownerContext, ref appData, ref propFlags, EmbeddableEditorArea.Prompt);
                if (flagsBefore != propFlags)
                    hasRoleorElementSpecificAppearance = true;
            }

            if (order.UseStyleAfter && role != null)
            {
                role.ResolveAppearance(ref appData, ref propFlags, RoleState.Normal);
                if (!hasRoleorElementSpecificAppearance)
                    hasRoleorElementSpecificAppearance = role.HasRoleSpecificAppearance;
            }
        }

        internal static void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, EditorWithMaskEmbeddableUIElement maskedEditEmbeddableElement)
        {
            ResolveAppearance(ref appData, ref requestedProps,
                maskedEditEmbeddableElement != null ? maskedEditEmbeddableElement.Owner : null,
                maskedEditEmbeddableElement != null ? maskedEditEmbeddableElement.OwnerContext : null);
        }

        /// <summary>
        /// Resolves the owner's appearance, with the null-text appearance first when not editing,
        /// null text is set and the value is null or DBNull, then fills defaults for requested
        /// properties still unset.
        /// </summary>
        internal static void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            if (owner != null)
            {
                EmbeddableUIElementBase element = owner.GetEditorElement(ownerContext);
                if (element != null && !element.IsInEditMode)
                {
                    string nullText = string.Empty;
                    if (owner.GetNullText(ownerContext, out nullText) && nullText != null && nullText.Length > 0)
                    {
                        object value = owner.GetValue(ownerContext);
                        if (value == null || value == DBNull.Value)
                            owner.ResolveAppearance(ownerContext, ref appData, ref requestedProps, EmbeddableEditorArea.NullText, element.IsHotTracking);
                    }
                }

                owner.ResolveAppearance(ownerContext, ref appData, ref requestedProps);
            }

            // Nothing is still requested, so no defaults are needed.
            if (requestedProps == 0)
                return;

            // Each default applies only if requested and unset; XOR clears the bit, which is set
            // at that point. An alpha level of 0 that was never set becomes 255.
            if ((requestedProps & AppearancePropFlags.AlphaLevel) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel) && appData.AlphaLevel == 0)
            {
                appData.AlphaLevel = 255;
                requestedProps ^= AppearancePropFlags.AlphaLevel;
            }

            if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
            {
                appData.ImageHAlign = HAlign.Left;
                requestedProps ^= AppearancePropFlags.ImageHAlign;
            }

            if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
            {
                appData.ImageVAlign = VAlign.Middle;
                requestedProps ^= AppearancePropFlags.ImageVAlign;
            }

            if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                appData.TextHAlign = HAlign.Left;
                requestedProps ^= AppearancePropFlags.TextHAlign;
            }

            if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
            {
                appData.TextVAlign = VAlign.Top;
                requestedProps ^= AppearancePropFlags.TextVAlign;
            }

            if ((requestedProps & AppearancePropFlags.ImageBackgroundStyle) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageBackgroundStyle))
            {
                appData.ImageBackgroundStyle = ImageBackgroundStyle.Centered;
                requestedProps ^= AppearancePropFlags.ImageBackgroundStyle;
            }
        }

        #endregion //Appearance resolution

        #region Culture helpers

        internal void EnsureInEditMode()
        {
            if (!this.IsInEditMode)
                throw new InvalidOperationException(Infragistics.Shared.SR.GetString("LE_InvalidOperationException_54"));
        }

        private static CultureInfo DefaultCultureInfo
        {
            get { return CultureInfo.CurrentCulture; }
        }

        /// <summary>
        /// Uses the provider itself if it is a NumberFormatInfo, else asks it through GetFormat,
        /// else falls back to the current culture.
        /// </summary>
        internal static NumberFormatInfo GetNumberFormatInfo(IFormatProvider formatProvider)
        {
            NumberFormatInfo numberFormat = formatProvider as NumberFormatInfo;
            if (numberFormat == null && formatProvider != null)
                numberFormat = (NumberFormatInfo)formatProvider.GetFormat(typeof(NumberFormatInfo));

            if (numberFormat == null && DefaultCultureInfo != null)
                numberFormat = DefaultCultureInfo.NumberFormat;

            return numberFormat;
        }

        /// <summary>
        /// Uses the provider itself if it is a DateTimeFormatInfo, else asks it through GetFormat,
        /// else falls back to the current culture.
        /// </summary>
        internal static DateTimeFormatInfo GetDateTimeFormatInfo(IFormatProvider formatProvider)
        {
            DateTimeFormatInfo formatInfo = formatProvider as DateTimeFormatInfo;
            if (formatInfo == null && formatProvider != null)
                formatInfo = (DateTimeFormatInfo)formatProvider.GetFormat(typeof(DateTimeFormatInfo));

            if (formatInfo == null && DefaultCultureInfo != null)
                formatInfo = DefaultCultureInfo.DateTimeFormat;

            return formatInfo;
        }

        internal static char GetCultureChar(char c, IFormatProvider formatProvider)
        {
            return GetCultureChar(c, formatProvider, false);
        }

        internal static char GetCultureChar(char c, MaskInfo maskInfo)
        {
            bool useCurrencySymbols = maskInfo != null && typeof(decimal) == maskInfo.DataType;
            return GetCultureChar(c, maskInfo != null ? maskInfo.FormatProvider : null, useCurrencySymbols);
        }

        /// <summary>
        /// Maps '.' and ',' to decimal and group separators (currency ones on request), ':' and '/'
        /// to time and date separators, '+', '-' and '$' to first characters of the signs and
        /// currency symbol; others unchanged.
        /// </summary>
        internal static char GetCultureChar(char c, IFormatProvider formatProvider, bool useCurrencySymbols)
        {
            NumberFormatInfo numberFormat = GetNumberFormatInfo(formatProvider);
            DateTimeFormatInfo dateFormat = GetDateTimeFormatInfo(formatProvider);
            char result;

            switch (c)
            {
                case '.':
                    result = useCurrencySymbols
                        ? GetChar(numberFormat.CurrencyDecimalSeparator, 0)
                        : GetChar(numberFormat.NumberDecimalSeparator, 0);
                    break;
                case ',':
                    result = useCurrencySymbols
                        ? GetChar(numberFormat.CurrencyGroupSeparator, 0)
                        : GetChar(numberFormat.NumberGroupSeparator, 0);
                    break;
                case ':':
                    result = GetChar(dateFormat.TimeSeparator, 0);
                    break;
                case '/':
                    result = GetChar(dateFormat.DateSeparator, 0);
                    break;
                case '+':
                    string positiveSign = numberFormat.PositiveSign;
                    result = positiveSign.Length > 0 ? positiveSign[0] : '+';
                    break;
                case '-':
                    string negativeSign = numberFormat.NegativeSign;
                    result = negativeSign.Length > 0 ? negativeSign[0] : '-';
                    break;
                case '$':
                    string currencySymbol = numberFormat.CurrencySymbol;
                    result = currencySymbol.Length > 0 ? currencySymbol[0] : c;
                    break;
                default:
                    result = c;
                    break;
            }

            // An empty culture string yields '\0' from GetChar, so the placeholder itself is kept.
            if (result == '\0')
                result = c;

            return result;
        }

        private static char GetChar(string value, int position)
        {
            if (value == null || value.Length <= position)
                return '\0';

            return value[position];
        }

        internal static string GetCultureAMPMDesignator(bool am, IFormatProvider formatProvider)
        {
            DateTimeFormatInfo formatInfo = GetDateTimeFormatInfo(formatProvider);
            return am ? formatInfo.AMDesignator : formatInfo.PMDesignator;
        }

        /// <summary>
        /// Collects name, abbreviation, lowercase English abbreviation and date range for each era;
        /// the English names come from a non-public DateTimeFormatInfo property by reflection, and
        /// failure leaves them empty.
        /// </summary>
        internal static List<EraSection.EraInfo> GetCultureEras(IFormatProvider formatProvider, out Type calendarType)
        {
            DateTimeFormatInfo formatInfo = GetDateTimeFormatInfo(formatProvider);
            Calendar calendar = formatInfo.Calendar;
            calendarType = calendar.GetType();

            string[] englishEraNames = null;
            try
            {
                PropertyInfo property = typeof(DateTimeFormatInfo).GetProperty("AbbreviatedEnglishEraNames", BindingFlags.Instance | BindingFlags.NonPublic);
                englishEraNames = property.GetValue(formatInfo, null) as string[];
            }
            catch
            {
            }

            List<EraSection.EraInfo> eras = new List<EraSection.EraInfo>();
            foreach (int era in formatInfo.Calendar.Eras)
            {
                string eraName = formatInfo.GetEraName(era);
                string abbreviatedName = formatInfo.GetAbbreviatedEraName(era);
                // Eras are numbered from 1, so era n reads entry n - 1.
                string englishName = englishEraNames != null && englishEraNames.Length > era - 1 && !string.IsNullOrEmpty(englishEraNames[era - 1])
                    ? englishEraNames[era - 1].ToLower()
                    : string.Empty;
                DateTime minDate = EraSupportUtils.GetEraMinDate(calendar, era);
                DateTime maxDate = EraSupportUtils.GetEraMaxDate(calendar, era);

                eras.Add(new EraSection.EraInfo(eraName, era, abbreviatedName, englishName, minDate, maxDate));
            }

            return eras;
        }

        #endregion //Culture helpers

        #region Context menu

        internal ContextMenu DefaultContextMenu
        {
            get
            {
                if (this.editContextMenu == null)
                    this.editContextMenu = new EditContextMenu(this);

                return this.editContextMenu;
            }
        }

        /// <summary>
        /// The owner's ContextMenu is shown if present; a ContextMenu on the control or a non-empty
        /// ContextMenuStrip from the owner suppresses the default menu; otherwise the editor's own
        /// menu is shown.
        /// </summary>
        internal void ShowContextMenu(Point point)
        {
            EditorWithMaskEmbeddableUIElement element = this.MaskedEditElementBeingEdited;
            if (element == null)
                return;

            ContextMenu contextMenu = element.Owner.GetContextMenu(element.OwnerContext);
            Control control = element.Owner.GetControl(element.OwnerContext);
            if (contextMenu != null && control != null)
            {
                contextMenu.Show(control, point);
                return;
            }

            if (control != null && control.ContextMenu != null)
                return;

            ContextMenuStrip contextMenuStrip = element.Owner.GetContextMenuStrip(element.OwnerContext);
            if (contextMenuStrip != null && !(contextMenuStrip is IGEmptyContextMenuStrip))
                return;

            if (this.SupportsSelectableText)
                this.DefaultContextMenu.Show(control, point);
        }

        /// <summary>
        /// Menu commands act only in edit mode, and cut and paste only when the EditInfo is not
        /// read-only.
        /// </summary>
        internal void ContextMenu_CutEventHandler()
        {
            if (this.IsInEditMode)
            {
                EditInfo editInfo = this.MaskedEditElementBeingEdited.EditInfo;
                if (!editInfo.ReadOnly)
                    editInfo.Cut();
            }
        }

        internal void ContextMenu_CopyEventHandler()
        {
            if (this.IsInEditMode)
                this.MaskedEditElementBeingEdited.EditInfo.Copy();
        }

        internal void ContextMenu_PasteEventHandler()
        {
            if (this.IsInEditMode)
            {
                EditInfo editInfo = this.MaskedEditElementBeingEdited.EditInfo;
                if (!editInfo.ReadOnly)
                    editInfo.Paste();
            }
        }

        internal void ContextMenu_SelectAllEventHandler()
        {
            if (this.IsInEditMode)
                this.MaskedEditElementBeingEdited.EditInfo.SelectAll();
        }

        #endregion //Context menu

        #region Public Properties and Methods

        /// <summary>
        /// No increment, or a DateTimeIncrement reporting IsZero, counts as none.
        /// </summary>
        internal bool HasSpinIncrement
        {
            get
            {
                object increment = this.SpinIncrementResolved;
                if (increment == null)
                    return false;

                DateTimeIncrement dateTimeIncrement = increment as DateTimeIncrement;
                if (dateTimeIncrement != null && dateTimeIncrement.IsZero)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Gets or sets where the spin buttons are displayed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SpinButtonDisplayStyle SpinButtonDisplayStyle
        {
            get
            {
                return this.spinButtonDisplayStyle;
            }
            set
            {
                // Invalid enum values throw; a change notifies listeners and rebuilds child
                // elements while editing.
                if (value != this.spinButtonDisplayStyle)
                {
                    if (!Enum.IsDefined(typeof(SpinButtonDisplayStyle), value))
                        throw new InvalidEnumArgumentException(Infragistics.Shared.SR.GetString("LE_ArgumentException_55"), (int)value, typeof(SpinButtonDisplayStyle));

                    this.spinButtonDisplayStyle = value;
                    base.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.SpinButtonDisplayStyle);

                    if (this.IsInEditMode)
                    {
                        EditorWithMaskEmbeddableUIElement element = this.MaskedEditElementBeingEdited;
                        if (element != null)
                            element.DirtyChildElements();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether spinning wraps.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Obsolete("This property is obsolete. Use SpinWrapBehavior, instead")]
        public bool SpinWrap
        {
            get
            {
                return this.spinWrap;
            }
            set
            {
                // The obsolete flag is translated: true sets WrapCurrentSection, false sets
                // NoWrapping.
                if (value != this.spinWrap)
                {
                    this.spinWrap = value;
                    if (value)
                        this.SpinWrapBehavior = SpinWrapBehavior.WrapCurrentSection;
                    else
                        this.SpinWrapBehavior = SpinWrapBehavior.NoWrapping;

                    base.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.SpinWrap);
                }
            }
        }

        /// <summary>
        /// Gets or sets how spinning wraps.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SpinWrapBehavior SpinWrapBehavior
        {
            get
            {
                return this.spinWrapBehavior;
            }
            set
            {
                if (value != this.spinWrapBehavior)
                {
                    Utilities.VerifyEnumIsValid(value, "SpinWrapBehavior");
                    this.spinWrapBehavior = value;
                    base.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.SpinWrapBehavior);
                }
            }
        }

        /// <summary>
        /// Gets or sets the default spin wrap behavior for all editors.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public static SpinWrapBehavior SpinWrapBehaviorDefault
        {
            get
            {
                return spinWrapBehaviorDefault;
            }
            set
            {
                if (value != spinWrapBehaviorDefault)
                {
                    Utilities.VerifyEnumIsValid(value, "SpinWrapBehaviorDefault");
                    spinWrapBehaviorDefault = value;
                }
            }
        }

        /// <summary>
        /// The instance setting wins, then the static default, and WrapAcrossSections when both are
        /// Default.
        /// </summary>
        private SpinWrapBehavior SpinWrapBehaviorResolved
        {
            get
            {
                if (this.spinWrapBehavior != SpinWrapBehavior.Default)
                    return this.spinWrapBehavior;

                if (SpinWrapBehaviorDefault == SpinWrapBehavior.Default)
                    return SpinWrapBehavior.WrapAcrossSections;

                return SpinWrapBehaviorDefault;
            }
        }

        /// <summary>
        /// Only NoWrapping forbids wrapping.
        /// </summary>
        internal bool SpinWrappingAllowed
        {
            get
            {
                switch (this.SpinWrapBehaviorResolved)
                {
                    case SpinWrapBehavior.NoWrapping:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Resets the spin button display style.
        /// </summary>
        public void ResetSpinButtonDisplayStyle()
        {
            this.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.None;
        }

        /// <summary>
        /// Sounds a beep.
        /// </summary>
        public void Beep()
        {
            // Uses the Visual Basic runtime's Interaction.Beep.
            Microsoft.VisualBasic.Interaction.Beep();
        }

        /// <summary>
        /// Gets the sections of the mask.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SectionsCollection Sections
        {
            // Throws outside edit mode.
            get
            {
                this.EnsureInEditMode();
                return this.EditInfo.Sections;
            }
        }

        /// <summary>
        /// Gets all display characters of the mask.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DisplayCharsCollection DisplayChars
        {
            // Flattened list of all display characters, rebuilt only when the EditInfo's sections
            // object changes and reused otherwise.
            get
            {
                this.EnsureInEditMode();

                EditInfo editInfo = this.EditInfo;
                if (editInfo == null)
                    return null;

                SectionsCollection sections = editInfo.Sections;
                if (this.displayChars_Sections != sections)
                {
                    if (this.displayChars == null)
                        this.displayChars = new DisplayCharsCollection();

                    this.displayChars.Clear();

                    if (sections != null)
                    {
                        for (int i = 0, sectionCount = sections.Count; i < sectionCount; i++)
                        {
                            SectionBase section = sections[i];
                            for (int j = 0, charCount = section.DisplayChars.Count; j < charCount; j++)
                                this.displayChars.Add(section.DisplayChars[j]);
                        }
                    }

                    this.displayChars_Sections = sections;
                }

                return this.displayChars;
            }
        }

        /// <summary>
        /// Indicates whether the editor supports the specified data type.
        /// </summary>
        public static bool SupportsDataType(Type dataType)
        {
            // Matching uses Utilities.GetUnderlyingType; numeric primitives, decimal, DateTime and
            // string are supported, null is not.
            if (dataType == null)
                return false;

            Type type = Utilities.GetUnderlyingType(dataType);

            return typeof(DateTime) == type || typeof(short) == type || typeof(int) == type || typeof(long) == type ||
                typeof(ushort) == type || typeof(uint) == type || typeof(ulong) == type ||
                typeof(byte) == type || typeof(sbyte) == type || typeof(decimal) == type ||
                typeof(string) == type || typeof(double) == type || typeof(float) == type;
        }

        /// <summary>
        /// Calculates the default time mask for the format provider.
        /// </summary>
        public string CalcDefaultTimeMask(IFormatProvider formatProvider)
        {
            return CalcDefaultTimeMaskHelper(formatProvider, ref this.lastDefaultTimeMask, ref this.lastShortTimePattern, ref this.lastTimeSeparator);
        }

        /// <summary>
        /// Builds hh:mm, adding :ss when the short time pattern has seconds and " tt" when it has a
        /// designator, then uses the culture separator; "h:mm tt" gives "hh:mm tt". Cached by
        /// pattern and separator.
        /// </summary>
        internal static string CalcDefaultTimeMaskHelper(IFormatProvider formatProvider, ref string lastDefaultTimeMask, ref string lastShortTimePattern, ref char lastTimeSeparator)
        {
            DateTimeFormatInfo formatInfo = GetDateTimeFormatInfo(formatProvider);
            bool hasSeconds = false;
            bool hasAMPM = false;
            string pattern = formatInfo.ShortTimePattern;
            char separator = GetCultureChar(':', formatProvider);

            if (separator == lastTimeSeparator && pattern == lastShortTimePattern)
                return lastDefaultTimeMask;

            if (pattern != null && pattern.Length > 0)
            {
                hasSeconds = pattern.IndexOfAny(new char[] { 's', 'S' }) >= 0;
                hasAMPM = pattern.IndexOfAny(new char[] { 't', 'T' }) >= 0;
            }

            string mask = hasSeconds ? "hh:mm:ss" : "hh:mm";
            if (hasAMPM)
                mask += " tt";

            mask = mask.Replace(':', separator);

            lastDefaultTimeMask = mask;
            lastShortTimePattern = pattern;
            lastTimeSeparator = separator;
            return mask;
        }

        /// <summary>
        /// Same construction from the long time pattern, without caching.
        /// </summary>
        internal static string CalcDefaultLongTimeMaskHelper(IFormatProvider formatProvider)
        {
            DateTimeFormatInfo formatInfo = GetDateTimeFormatInfo(formatProvider);
            bool hasSeconds = false;
            bool hasAMPM = false;
            string pattern = formatInfo.LongTimePattern;
            char separator = GetCultureChar(':', formatProvider);

            if (pattern != null && pattern.Length > 0)
            {
                hasSeconds = pattern.IndexOfAny(new char[] { 's', 'S' }) >= 0;
                hasAMPM = pattern.IndexOfAny(new char[] { 't', 'T' }) >= 0;
            }

            string mask = hasSeconds ? "hh:mm:ss" : "hh:mm";
            if (hasAMPM)
                mask += " tt";

            return mask.Replace(':', separator);
        }

        /// <summary>
        /// Calculates the default date mask for the format provider.
        /// </summary>
        public string CalcDefaultDateMask(IFormatProvider formatProvider, bool useShortDatePattern)
        {
            return CalcDefaultDateMaskHelper(formatProvider, useShortDatePattern, ref this.lastDefaultDateMask, ref this.lastShortDatePattern, ref this.lastDateSeparator);
        }

        /// <summary>
        /// Calculates the default date mask for the format provider.
        /// </summary>
        public string CalcDefaultDateMask(IFormatProvider formatProvider)
        {
            return CalcDefaultDateMaskHelper(formatProvider, ref this.lastDefaultDateMask, ref this.lastShortDatePattern, ref this.lastDateSeparator);
        }

        internal static string CalcDefaultDateMaskHelper(IFormatProvider formatProvider, ref string lastDefaultDateMask, ref string lastShortDatePattern, ref char lastDateSeparator)
        {
            return CalcDefaultDateMaskHelper(formatProvider, false, ref lastDefaultDateMask, ref lastShortDatePattern, ref lastDateSeparator);
        }

        /// <summary>
        /// Orders mm, dd and the year by first position in the short date pattern, unless a
        /// postfix-symbol mask from the long pattern applies; "dd.MM.yyyy" with '.' gives
        /// "dd.mm.yyyy".
        /// </summary>
        internal static string CalcDefaultDateMaskHelper(IFormatProvider formatProvider, bool useShortDatePattern, ref string lastDefaultDateMask, ref string lastShortDatePattern, ref char lastDateSeparator)
        {
            DateTimeFormatInfo formatInfo = GetDateTimeFormatInfo(formatProvider);
            string pattern = formatInfo.ShortDatePattern;
            string mask = null;
            char separator = GetCultureChar('/', formatProvider);

            // A cache hit compares only pattern and separator with the last call.
            if (separator == lastDateSeparator && pattern == lastShortDatePattern)
                return lastDefaultDateMask;

            if (pattern != null && pattern.Length > 0)
            {
                int monthIndex = pattern.IndexOfAny(new char[] { 'm', 'M' });
                int dayIndex = pattern.IndexOfAny(new char[] { 'd', 'D' });
                int yearIndex = pattern.IndexOfAny(new char[] { 'y', 'Y' });
                int eraIndex = pattern.IndexOfAny(new char[] { 'g', 'G' });
                // Length is last minus first index, so "yyyy" gives 3 and yyyy, while "yy" gives 1
                // and yy.
                int yearLength = pattern.LastIndexOfAny(new char[] { 'y', 'Y' }) - yearIndex;
                string yearPart = yearLength > 2 ? "yyyy" : "yy";

                Dictionary<Type, char> foreignDateSymbols = null;
                if (!useShortDatePattern)
                    mask = GetNonstandardForeignDateMaskAndPostfixSymbols(formatInfo, ref foreignDateSymbols);

                bool useStandardMask = mask == null || mask.Length == 0;
                if (useStandardMask)
                {
                    if (monthIndex <= dayIndex && monthIndex <= yearIndex)
                    {
                        if (dayIndex < yearIndex)
                            mask = "mm/dd/" + yearPart;
                        else
                            mask = "mm/" + yearPart + "/dd";
                    }
                    else if (dayIndex <= monthIndex && dayIndex <= yearIndex)
                    {
                        if (monthIndex < yearIndex)
                            mask = "dd/mm/" + yearPart;
                        else
                            mask = "dd/" + yearPart + "/mm";
                    }
                    else if (yearIndex <= monthIndex && yearIndex <= dayIndex)
                    {
                        if (monthIndex < dayIndex)
                            mask = yearPart + "/mm/dd";
                        else
                            mask = yearPart + "/dd/mm";
                    }
                }
            }

            // Falls back to mm/dd/yyyy when the pattern is empty.
            if (mask == null)
                mask = "mm/dd/yyyy";

            mask = mask.Replace('/', separator);

            lastDefaultDateMask = mask;
            lastShortDatePattern = pattern;
            lastDateSeparator = separator;
            return mask;
        }

        /// <summary>
        /// Calculates the default currency mask for the format provider.
        /// </summary>
        public string CalcDefaultCurrencyMask(IFormatProvider formatProvider)
        {
            return CalcDefaultCurrencyMask(formatProvider, -1, -1, '\0');
        }

        /// <summary>
        /// Calculates a currency mask with the specified number of digits.
        /// </summary>
        public static string CalcDefaultCurrencyMask(IFormatProvider formatProvider, int integerDigits, int fractionDigits, char allowNegatives)
        {
            return CalcDefaultCurrencyMask(formatProvider, integerDigits, fractionDigits, allowNegatives, true);
        }

        /// <summary>
        /// Builds sign, grouped integer digits, optional fraction and currency symbol in the order
        /// the culture's positive currency pattern gives.
        /// </summary>
        internal static string CalcDefaultCurrencyMask(IFormatProvider formatProvider, int integerDigits, int fractionDigits, char allowNegatives, bool includeCurrencySymbol)
        {
            NumberFormatInfo numberFormat = GetNumberFormatInfo(formatProvider);
            StringBuilder mask = new StringBuilder(15);

            int pattern = numberFormat.CurrencyPositivePattern;
            // For pattern values 0 to 3, even values put the symbol first and values above 1 add a
            // space; 0 gives symbol and digits, 3 gives digits, space, symbol.
            bool separateWithSpace = pattern > 1;
            bool symbolFirst = pattern % 2 == 0;

            if (symbolFirst && includeCurrencySymbol)
            {
                string escapedSymbol;
                // The symbol is escaped so its characters are taken as literals by the mask
                // parser.
                InputMaskParser.EscapeLiteralsInString(numberFormat.CurrencySymbol, out escapedSymbol);
                mask.Append(escapedSymbol);
                if (separateWithSpace)
                    mask.Append(' ');
            }

            int groupIndex = 0;
            int groupStart = 0;
            int[] groupSizes = numberFormat.CurrencyGroupSizes;
            StringBuilder digits = new StringBuilder(15);

            // Nine integer digits by default.
            if (integerDigits < 0)
                integerDigits = 9;

            // Built from the least significant end with ',' after each group; sizes [3] and 9
            // digits give nnn,nnn,nnn, [3, 2] builds nnn,nn,nn,nn, reversed to nn,nn,nn,nnn. The
            // last size repeats.
            for (int i = 0; i < integerDigits; i++)
            {
                int groupSize = groupIndex < groupSizes.Length ? groupSizes[groupIndex] : groupSizes[groupSizes.Length - 1];
                if (i == groupStart + groupSize)
                {
                    groupStart = i;
                    digits.Append(',');
                    groupIndex++;
                }

                digits.Append('n');
            }

            // A '-' or '+' in allowNegatives goes before the digits; any other value adds nothing.
            if (allowNegatives == '-' || allowNegatives == '+')
                mask.Append(allowNegatives);

            for (int i = digits.Length - 1; i >= 0; i--)
                mask.Append(digits[i]);

            // Fraction digits default to the culture's currency decimal digits; 0 adds no '.' at
            // all.
            if (fractionDigits < 0)
                fractionDigits = numberFormat.CurrencyDecimalDigits;

            if (fractionDigits > 0)
            {
                mask.Append('.');
                mask.Append(new string('n', fractionDigits));
            }

            if (!symbolFirst && includeCurrencySymbol)
            {
                if (separateWithSpace)
                    mask.Append(' ');

                string escapedSymbol;
                InputMaskParser.EscapeLiteralsInString(numberFormat.CurrencySymbol, out escapedSymbol);
                mask.Append(escapedSymbol);
            }

            return mask.ToString();
        }

        /// <summary>
        /// Calculates the default floating point mask for the format provider.
        /// </summary>
        public string CalcDefaultDoubleMask(IFormatProvider formatProvider)
        {
            return CalcDefaultDoubleMask(formatProvider, -1, -1, '\0');
        }

        /// <summary>
        /// Calculates a floating point mask with the specified number of digits.
        /// </summary>
        public static string CalcDefaultDoubleMask(IFormatProvider formatProvider, int integerDigits, int fractionDigits, char allowNegatives)
        {
            // Same layout as the currency mask, using number group sizes and decimal digits and no
            // symbol.
            NumberFormatInfo numberFormat = GetNumberFormatInfo(formatProvider);
            StringBuilder mask = new StringBuilder(15);
            int groupIndex = 0;
            int groupStart = 0;
            int[] groupSizes = numberFormat.NumberGroupSizes;
            StringBuilder digits = new StringBuilder(15);

            if (integerDigits < 0)
                integerDigits = 9;

            for (int i = 0; i < integerDigits; i++)
            {
                int groupSize = groupIndex < groupSizes.Length ? groupSizes[groupIndex] : groupSizes[groupSizes.Length - 1];
                if (i == groupStart + groupSize)
                {
                    groupStart = i;
                    digits.Append(',');
                    groupIndex++;
                }

                digits.Append('n');
            }

            if (allowNegatives == '-' || allowNegatives == '+')
                mask.Append(allowNegatives);

            for (int i = digits.Length - 1; i >= 0; i--)
                mask.Append(digits[i]);

            if (fractionDigits < 0)
                fractionDigits = numberFormat.NumberDecimalDigits;

            if (fractionDigits > 0)
            {
                mask.Append('.');
                mask.Append(new string('n', fractionDigits));
            }

            return mask.ToString();
        }

        /// <summary>
        /// Determines whether the mask can be used with the specified data type.
        /// </summary>
        public static bool IsMaskValidForDataType(Type dataType, string mask, IFormatProvider formatProvider)
        {
            // Builds a temporary default owner carrying data type, mask and provider, and checks
            // with a throwaway editor.
            UltraWinEditors.DefaultEditorOwnerSettings settings = new UltraWinEditors.DefaultEditorOwnerSettings();
            settings.DataType = dataType;
            settings.MaskInput = mask;
            settings.FormatProvider = formatProvider;

            UltraWinEditors.DefaultEditorOwner owner = new UltraWinEditors.DefaultEditorOwner(settings);
            EditorWithMask editor = new EditorWithMask();
            return editor.IsMaskValidForDataType(dataType, mask, owner, null);
        }

        /// <summary>
        /// Determines whether the mask can be used with the specified data type.
        /// </summary>
        public bool IsMaskValidForDataType(Type dataType, string mask, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // Null masks are invalid; the mask is parsed with the owner's format provider and
            // initialized before section kinds are counted.
            if (mask == null)
                return false;

            SectionsCollection sections;
            MaskInfo maskInfo = new MaskInfo(this, owner, ownerContext);
            InputMaskParser.Parse(mask, out sections, maskInfo.FormatProvider);
            sections.Initialize(maskInfo);

            // Date masks may contain only date, time and literal sections, each kind at most once,
            // and need a month, day, year or hour.
            if (typeof(DateTime) == dataType)
            {
                int months = 0, days = 0, years = 0, minutes = 0, hours = 0, seconds = 0, eras = 0, ampms = 0;

                for (int i = 0, count = sections.Count; i < count; i++)
                {
                    SectionBase section = sections[i];
                    if (section is DaySection)
                        days++;
                    else if (section is YearSection)
                        years++;
                    else if (section is MonthSection)
                        months++;
                    else if (section is MinuteSection)
                        minutes++;
                    else if (section is HourSection)
                        hours++;
                    else if (section is SecondSection)
                        seconds++;
                    else if (section is AMPMSection)
                        ampms++;
                    else if (section is EraSection)
                        eras++;
                    else if (!(section is LiteralSection))
                        return false;
                }

                bool isValid = months <= 1 && days <= 1 && years <= 1 && hours <= 1 && minutes <= 1 && seconds <= 1 && ampms <= 1 && eras <= 1;
                isValid = isValid && (months == 1 || days == 1 || years == 1 || hours == 1);
                return isValid;
            }

            // Whole numbers need exactly one numeric section; counting stops at the second.
            if (typeof(byte) == dataType || typeof(sbyte) == dataType || typeof(short) == dataType || typeof(ushort) == dataType ||
                typeof(int) == dataType || typeof(uint) == dataType || typeof(long) == dataType || typeof(ulong) == dataType)
            {
                int numericSections = 0;
                for (int i = 0, count = sections.Count; i < count; i++)
                {
                    if (IsSectionNumeric(sections[i]))
                        numericSections++;

                    if (numericSections >= 2)
                        break;
                }

                return numericSections == 1;
            }

            // One integer section before the decimal separator and one after; a comma before it
            // restarts the integer part, a comma after it fails, as does any other section after
            // number parts. "nnn,nnn.nn" is valid.
            if (typeof(double) == dataType || typeof(float) == dataType || typeof(decimal) == dataType)
            {
                SectionBase integerSection = null;
                SectionBase fractionSection = null;
                bool passedDecimal = false;

                for (int i = 0, count = sections.Count; i < count; i++)
                {
                    SectionBase section = sections[i];
                    if (IsSectionNumeric(section))
                    {
                        if (!passedDecimal)
                            integerSection = section;
                        else if (fractionSection == null)
                            fractionSection = section;
                        else
                            return false;
                    }
                    else if (section is LiteralSection)
                    {
                        if (section.DisplayChars.Count == 1)
                        {
                            char c = section.DisplayChars[0].Char;
                            if (section.CommaChar == c)
                            {
                                if (!passedDecimal)
                                    integerSection = null;
                                else
                                    return false;
                            }
                            else if (section.DecimalSeperatorChar == c)
                            {
                                passedDecimal = true;
                            }
                        }
                    }
                    else if (passedDecimal || integerSection != null || fractionSection != null)
                    {
                        return false;
                    }
                }

                return integerSection != null || fractionSection != null;
            }

            // Any mask is accepted for string data.
            if (typeof(string) == dataType)
                return true;

            return false;
        }

        /// <summary>
        /// Returns the text in the specified mask mode.
        /// </summary>
        public string GetText(MaskMode maskMode)
        {
            this.EnsureInEditMode();
            return this.MaskedEditElementBeingEdited.EditInfo.GetText(maskMode);
        }

        /// <summary>
        /// Sets the text of the editor.
        /// </summary>
        public void SetText(string text)
        {
            this.EnsureInEditMode();
            // Owner info is synced before writing, as in the Value setter.
            this.MaskedEditElementBeingEdited.SyncOwnerInfo();
            this.MaskedEditElementBeingEdited.EditInfo.SetText(text);
        }

        /// <summary>
        /// Gets or sets the back color of the selected text.
        /// </summary>
        [LocalizedDescription("LD_EditorWithMask_P_SelectedTextBackColor")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color SelectedTextBackColor
        {
            get
            {
                // Color.Empty means unset and reads as the system highlight colour.
                if (Color.Empty == this.selectedTextBackColor)
                    return SystemColors.Highlight;

                return this.selectedTextBackColor;
            }
            set
            {
                if (value != this.selectedTextBackColor)
                {
                    this.selectedTextBackColor = value;
                    // Clears cached style values so the new colour is used.
                    this.StylePropertyCache.ClearCachedPropertyValues();
                    base.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.SelectedTextBackColor);
                }
            }
        }

        /// <summary>
        /// Resets the back color of the selected text.
        /// </summary>
        public void ResetSelectedTextBackColor()
        {
            this.SelectedTextBackColor = SystemColors.Highlight;
        }

        /// <summary>
        /// Gets or sets the fore color of the selected text.
        /// </summary>
        [LocalizedDescription("LD_EditorWithMask_P_SelectedTextForeColor")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color SelectedTextForeColor
        {
            get
            {
                if (Color.Empty == this.selectedTextForeColor)
                    return SystemColors.HighlightText;

                return this.selectedTextForeColor;
            }
            set
            {
                if (value != this.selectedTextForeColor)
                {
                    this.selectedTextForeColor = value;
                    this.StylePropertyCache.ClearCachedPropertyValues();
                    base.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.SelectedTextForeColor);
                }
            }
        }

        /// <summary>
        /// Resets the fore color of the selected text.
        /// </summary>
        public void ResetSelectedTextForeColor()
        {
            this.SelectedTextForeColor = SystemColors.HighlightText;
        }

        internal EditorStylePropertyCache StylePropertyCache
        {
            get
            {
                // The cache covers the two selected-text style properties.
                if (this.stylePropertyCache == null)
                    this.stylePropertyCache = new EditorStylePropertyCache(this, new string[] { AppStylingSelectedTextForeColor, AppStylingSelectedTextBackColor });

                return this.stylePropertyCache;
            }
        }

        /// <summary>
        /// Gets or sets whether typed characters are inserted rather than overwritten.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InsertMode
        {
            get
            {
                this.EnsureInEditMode();
                return this.MaskedEditElementBeingEdited.EditInfo.InsertMode;
            }
            set
            {
                this.EnsureInEditMode();
                this.MaskedEditElementBeingEdited.EditInfo.InsertMode = value;
            }
        }

        /// <summary>
        /// Deletes the selected text.
        /// </summary>
        public bool Delete()
        {
            this.EnsureInEditMode();
            return this.MaskedEditElementBeingEdited.EditInfo.Delete();
        }

        /// <summary>
        /// Copies the selected text to the clipboard.
        /// </summary>
        public void Copy()
        {
            this.EnsureInEditMode();
            this.MaskedEditElementBeingEdited.EditInfo.Copy();
        }

        /// <summary>
        /// Cuts the selected text to the clipboard.
        /// </summary>
        public void Cut()
        {
            this.EnsureInEditMode();
            this.MaskedEditElementBeingEdited.EditInfo.Cut();
        }

        /// <summary>
        /// Pastes the clipboard text.
        /// </summary>
        public void Paste()
        {
            this.EnsureInEditMode();
            this.MaskedEditElementBeingEdited.EditInfo.Paste();
        }

        /// <summary>
        /// Toggles between insert and overwrite mode.
        /// </summary>
        public void ToggleInsertMode()
        {
            this.EnsureInEditMode();
            this.MaskedEditElementBeingEdited.EditInfo.ToggleInsertMode();
        }

        /// <summary>
        /// Gets the current state of the editor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public MaskedEditState CurrentState
        {
            // Outside edit mode the state is NotInEditMode; TabBySections is added whenever Tab
            // resolves to section navigation, so key mappings can tell the two behaviours apart.
            get
            {
                MaskedEditState state = 0;
                EditorWithMaskEmbeddableUIElement element = this.MaskedEditElementBeingEdited;
                if (this.IsInEditMode && element != null)
                    state = element.EditInfo.CurrentState;
                else
                    state = MaskedEditState.NotInEditMode;

                if (this.TabNavigationResolved == MaskedEditTabNavigation.NextSection)
                    state |= MaskedEditState.TabBySections;

                return state;
            }
        }

        /// <summary>
        /// Gets the key to action mappings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public KeyActionMappings KeyActionMappings
        {
            get
            {
                if (this.keyActionMappings == null)
                    this.keyActionMappings = new KeyActionMappings();

                return this.keyActionMappings;
            }
        }

        /// <summary>
        /// Performs the specified action if it is allowed in the current state.
        /// </summary>
        public bool PerformAction(MaskedEditAction actionCode, bool shift, bool control)
        {
            this.EnsureInEditMode();
            // The action runs only when the key mappings allow it in the current state; otherwise
            // false without calling the EditInfo.
            return this.KeyActionMappings.IsActionAllowed(actionCode, (int)this.CurrentState) && this.EditInfo.PerformAction(actionCode, shift, control);
        }

        /// <summary>
        /// Gets or sets whether the null text is displayed when not focused.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DisplayNullTextWhenNotFocused
        {
            get { return this.displayNullTextWhenNotFocused; }
            set { this.displayNullTextWhenNotFocused = value; }
        }

        /// <summary>
        /// Gets or sets whether the formatted text is displayed when not focused.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DisplayFormattedTextWhenNotFocused
        {
            get { return this.displayFormattedTextWhenNotFocused; }
            set { this.displayFormattedTextWhenNotFocused = value; }
        }

        /// <summary>
        /// Gets or sets whether the ink button is shown.
        /// </summary>
        [LocalizedDescription("LD_EditorWithMask_P_ShowInkButton")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(Infragistics.Win.ShowInkButton.Default)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public ShowInkButton ShowInkButton
        {
            get
            {
                return this.showInkButton;
            }
            set
            {
                // Invalid values throw; no property-change notification is raised.
                if (!Enum.IsDefined(typeof(ShowInkButton), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(ShowInkButton));

                if (this.showInkButton != value)
                    this.showInkButton = value;
            }
        }

        /// <summary>
        /// Gets or sets how the Tab key navigates.
        /// </summary>
        public MaskedEditTabNavigation TabNavigation
        {
            get
            {
                return this.tabNavigation;
            }
            set
            {
                if (this.tabNavigation != value)
                {
                    this.tabNavigation = value;
                    base.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.TabNavigation);
                }
            }
        }

        private MaskedEditTabNavigation TabNavigationResolved
        {
            get
            {
                MaskedEditTabNavigation navigation = this.TabNavigation;
                EditInfo editInfo = this.EditInfo;
                // Section tabbing becomes control tabbing when the last edit section is a
                // FractionPartContinuous.
                if (navigation == MaskedEditTabNavigation.NextSection && editInfo != null && editInfo.LastEditSection is FractionPartContinuous)
                    navigation = MaskedEditTabNavigation.NextControl;

                return navigation;
            }
        }

        /// <summary>
        /// Gets or sets whether characters may shift across sections.
        /// </summary>
        public bool AllowShiftingAcrossSections
        {
            get
            {
                return this.allowShiftingAcrossSections;
            }
            set
            {
                if (this.allowShiftingAcrossSections != value)
                {
                    this.allowShiftingAcrossSections = value;
                    base.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.AllowShiftingAcrossSections);
                }
            }
        }

        /// <summary>
        /// Indicates whether the character can be used as prompt character.
        /// </summary>
        public static bool IsValidPromptChar(char promptChar)
        {
            // Rejects the control characters in the literal; every other character is accepted.
            return "\u0008\t\u0013".IndexOf(promptChar) < 0;
        }

        /// <summary>
        /// Gets the settings of the spin button interval.
        /// </summary>
        public SpinButtonIntervalSettings SpinButtonIntervalSettings
        {
            get
            {
                if (this.spinButtonIntervalSettings == null)
                {
                    // Created on first use and hooked so its changes surface through
                    // OnSubObjectPropChanged.
                    this.spinButtonIntervalSettings = new SpinButtonIntervalSettings();
                    this.spinButtonIntervalSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
                }

                return this.spinButtonIntervalSettings;
            }
        }

        /// <summary>
        /// Gets or sets the amount a spin changes the value.
        /// </summary>
        public object SpinIncrement
        {
            get
            {
                return this.spinIncrement;
            }
            set
            {
                // Compared by reference, so a new boxed value equal to the old one still raises a
                // notification.
                if (value != this.spinIncrement)
                {
                    this.spinIncrement = value;
                    base.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.SpinIncrement);
                }
            }
        }

        /// <summary>
        /// Explicit increment wins; under WrapAcrossSections only, the current section gives one
        /// unit: literal sections defer to the previous edit section, none to the last; a 2-digit
        /// fraction gives 0.01, date and time a DateTimeIncrement.
        /// </summary>
        internal object SpinIncrementResolved
        {
            get
            {
                if (this.spinIncrement != null)
                    return this.spinIncrement;

                if (this.SpinWrapBehaviorResolved == SpinWrapBehavior.WrapAcrossSections)
                {
                    SectionBase section = this.EditInfo.CurrentSection;
                    if (section is LiteralSection)
                        section = section.PrevEditSection;

                    if (section == null)
                        section = this.EditInfo.LastEditSection;

                    if (section != null)
                    {
                        if (section.IsDateSection || section.IsTimeSection)
                        {
                            DateTimeIncrement increment = new DateTimeIncrement();
                            if (section is YearSection)
                                increment.Years++;
                            else if (section is MonthSection)
                                increment.Months++;
                            else if (section is DaySection)
                                increment.Days++;
                            else if (section is HourSection)
                                increment.Hours++;
                            else if (section is MinuteSection)
                                increment.Minutes++;
                            else if (section is SecondSection)
                                increment.Seconds++;
                            else
                                return null;

                            return increment;
                        }

                        if (section is FractionPart)
                        {
                            FractionPart fractionPart = (FractionPart)section;
                            return 1d / Math.Pow(10d, fractionPart.NumberOfDigits);
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Dictionary with capacity 10 created on first use; its entries are disposed in OnDispose.
        /// </summary>
        internal Dictionary<MaskCache, SectionsCollection> ParsedMaskCache
        {
            get
            {
                if (this.parsedMaskHash == null)
                    this.parsedMaskHash = new Dictionary<MaskCache, SectionsCollection>(10);

                return this.parsedMaskHash;
            }
        }

        /// <summary>
        /// Returns the default input mask, or null to derive it from the data type.
        /// </summary>
        protected internal virtual string GetDefaultInputMask(IFormatProvider formatProvider)
        {
            // Subclasses may return a fixed mask; null lets ResolveInputMask derive one from the
            // data type.
            return null;
        }

        /// <summary>
        /// Exposes the base conversion, which GetSize uses for format-based text.
        /// </summary>
        internal string InternalBaseDataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return base.DataValueToText(valueToConvert, owner, ownerContext);
        }

        /// <summary>
        /// Gets or sets how all the text is selected.
        /// </summary>
        public MaskSelectAllBehavior SelectAllBehavior
        {
            get
            {
                return this.selectAllBehavior;
            }
            set
            {
                if (value != this.selectAllBehavior)
                {
                    if (!Enum.IsDefined(typeof(MaskSelectAllBehavior), value))
                        throw new InvalidEnumArgumentException("SelectAllBehavior", (int)value, typeof(MaskSelectAllBehavior));

                    this.selectAllBehavior = value;
                    base.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.SelectAllBehavior);
                }
            }
        }

        /// <summary>
        /// Gets or sets which empty date parts are filled when leaving the editor.
        /// </summary>
        public AutoFillDate AutoFillDate
        {
            get
            {
                return this.autoFillDate;
            }
            set
            {
                if (this.autoFillDate != value)
                {
                    Utilities.VerifyEnumIsValid(value, "AutoFillDate");
                    this.autoFillDate = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets how empty time parts are filled when leaving the editor.
        /// </summary>
        public AutoFillTime AutoFillTime
        {
            get
            {
                return this.autoFillTime;
            }
            set
            {
                if (this.autoFillTime != value)
                {
                    Utilities.VerifyEnumIsValid(value, "AutoFillTime");
                    this.autoFillTime = value;
                }
            }
        }

        /// <summary>
        /// Scrolls the first filled character into view.
        /// </summary>
        public void ScrollFirstFilledCharacterIntoView()
        {
            // Scrolls fully to the right first, then brings the first filled character into view;
            // nothing happens when no character is filled.
            InputCharBase firstFilled = this.EditInfo.FirstFilledDisplayChar;
            if (firstFilled != null)
            {
                this.EditInfo.ScrollAllTheWayRightHelper();
                this.EditInfo.ScrollDisplayCharIntoView(firstFilled.Index);
            }
        }

        /// <summary>
        /// Ensures the caret position of numeric sections.
        /// </summary>
        public void EnsureCaretPositionForNumericSections()
        {
            this.EditInfo.EnsureNumberSectionState();
        }

        /// <summary>
        /// Indicates whether the editor behaves as a drop down list.
        /// </summary>
        protected internal virtual bool IsDropDownList(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return false;
        }

        /// <summary>
        /// Gets or sets whether setting a raw value skips the literals of the mask.
        /// </summary>
        public static bool MaskDataModeRawSetValueSkipsLiterals
        {
            // Process-wide switch read by SetText in Raw data mode.
            get { return maskDataModeRawSetValueSkipsLiterals; }
            set { maskDataModeRawSetValueSkipsLiterals = value; }
        }

        #endregion //Public Properties and Methods

        #region Nested helper types

        /// <summary>
        /// One date part with its first pattern index, mask text and postfix symbol, used to sort
        /// the parts.
        /// </summary>
        private struct NonstandardForeignDateMaskAndPostfixSymbolsInfo
        {
            public int IndexFirst;
            public string PartString;
            public char PartSymbol;

            internal NonstandardForeignDateMaskAndPostfixSymbolsInfo(int indexFirst, string partString, char partSymbol)
            {
                this.IndexFirst = indexFirst;
                this.PartString = partString;
                this.PartSymbol = partSymbol;
            }
        }

        /// <summary>
        /// Key for ParsedMaskCache: equal when masks are equal and providers are the same instance
        /// or Equals; a null and a non-null provider never match.
        /// </summary>
        internal class MaskCache
        {
            private string mask;
            private IFormatProvider formatProvider;

            internal MaskCache(string mask, IFormatProvider formatProvider)
            {
                if (mask == null)
                    throw new ArgumentNullException("mask");

                this.mask = mask;
                this.formatProvider = formatProvider;
            }

            public override bool Equals(object obj)
            {
                MaskCache other = obj as MaskCache;
                if (other != null)
                {
                    if (!other.mask.Equals(this.mask))
                        return false;

                    if (this.formatProvider == other.formatProvider)
                        return true;

                    if (this.formatProvider != null && other.formatProvider != null)
                        return this.formatProvider.Equals(other.formatProvider);
                }

                return false;
            }

            public override int GetHashCode()
            {
                // Hashing by mask alone stays consistent with Equals, since equal keys always have
                // equal masks.
                return this.mask.GetHashCode();
            }
        }

        private class InvalidMaskedEditorValueException : Exception
        {
            public InvalidMaskedEditorValueException(string message, Exception innerException)
                : base(message + " Inner exception is: " + innerException.Message, innerException)
            {
            }
        }

        /// <summary>
        /// Process-wide singleton that maps controls to the mask editors editing in them and
        /// attaches a NativeWindow to each control so standard edit-control queries are answered
        /// from the editor.
        /// </summary>
        internal class AccessibleTextManager
        {
            /// <summary>
            /// editorList maps control to editor, controlList editor to control, subclassList
            /// control to its subclasser, pendingHandleCreationList controls waiting for a handle.
            /// </summary>
            private ListDictionary editorList;
            private ListDictionary controlList;
            private ListDictionary subclassList;
            private ListDictionary pendingHandleCreationList;
            private static AccessibleTextManager instance;

            private AccessibleTextManager()
            {
            }

            internal static void OnEnterEditMode(EditorWithMask editor)
            {
                try
                {
                    // Asserts unmanaged-code permission where allowed; a SecurityException
                    // abandons registration silently.
                    SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    if (Utilities.CanAssert)
                        permission.Assert();

                    Instance.EnterEditMode(editor);
                }
                catch (SecurityException)
                {
                }
            }

            internal static void OnExitEditMode(EditorWithMask editor)
            {
                Instance.ExitEditMode(editor);
            }

            private static EditorWithMask GetMaskEditor(Control control)
            {
                return Instance.GetEditor(control);
            }

            private static AccessibleTextManager Instance
            {
                get
                {
                    // Created on first access, without locking.
                    if (instance == null)
                        instance = new AccessibleTextManager();

                    return instance;
                }
            }

            /// <summary>
            /// Attaches to an existing window right away; a control without a handle is ignored.
            /// </summary>
            internal static void VerifyNativeWindowWasCreated(Control control)
            {
                if (!control.IsHandleCreated)
                    return;

                try
                {
                    SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    if (Utilities.CanAssert)
                        permission.Assert();

                    Instance.CreateSubclasser(control);
                    control.Disposed += new EventHandler(Instance.OnControlDisposed);
                }
                catch (SecurityException)
                {
                }
            }

            private void EnterEditMode(EditorWithMask editor)
            {
                // Records both mappings, then attaches to the control once: immediately when its
                // handle exists, otherwise on HandleCreated; a control already waiting returns
                // early.
                if (!editor.IsInEditMode)
                    return;

                Control control = editor.ElementBeingEdited.Owner.GetControl(editor.ElementBeingEdited.OwnerContext);
                if (control == null)
                    return;

                this.EditorList[control] = editor;
                this.ControlList[editor] = control;

                if (this.SubclassList[control] == null)
                {
                    if (!control.IsHandleCreated)
                    {
                        if (this.PendingHandleCreationList[control] != null)
                            return;

                        this.AddWaitForHandleCreated(control);
                    }
                    else
                    {
                        this.CreateSubclasser(control);
                    }

                    // Disposal later removes the attached window entry and any pending wait.
                    control.Disposed += new EventHandler(this.OnControlDisposed);
                }
            }

            private void CreateSubclasser(Control control)
            {
                if (this.SubclassList[control] != null)
                    return;

                try
                {
                    SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    if (Utilities.CanAssert)
                        permission.Assert();

                    this.CreateSubclasserUnsafe(control);
                }
                catch (SecurityException)
                {
                }
            }

            private void CreateSubclasserUnsafe(Control control)
            {
                AccessibleTextSubclasser subclasser = new AccessibleTextSubclasser();
                this.SubclassList[control] = subclasser;
                // The NativeWindow takes the control's handle, so its WndProc sees the control's
                // messages first.
                subclasser.AssignHandle(control.Handle);
            }

            private void AddWaitForHandleCreated(Control control)
            {
                control.HandleCreated += new EventHandler(this.OnControlHandleCreated);
                this.PendingHandleCreationList[control] = control;
            }

            private void RemoveWaitForHandleCreated(Control control)
            {
                control.HandleCreated -= new EventHandler(this.OnControlHandleCreated);
                if (this.PendingHandleCreationList.Contains(control))
                    this.PendingHandleCreationList.Remove(control);
            }

            /// <summary>
            /// Once the handle exists the wait is dropped and the window attached.
            /// </summary>
            private void OnControlHandleCreated(object sender, EventArgs e)
            {
                this.RemoveWaitForHandleCreated(sender as Control);
                this.CreateSubclasser(sender as Control);
            }

            /// <summary>
            /// Removes the mappings and any pending wait; the attached window stays, but with no
            /// editor mapped ProcessEditMessage returns false and messages pass to the control.
            /// </summary>
            private void ExitEditMode(EditorWithMask editor)
            {
                Control control = this.ControlList[editor] as Control;
                if (control == null)
                    return;

                if (this.EditorList.Contains(control))
                    this.EditorList.Remove(control);

                if (editor != null && this.ControlList.Contains(editor))
                    this.ControlList.Remove(editor);

                if (this.PendingHandleCreationList[control] != null)
                    this.RemoveWaitForHandleCreated(control);
            }

            private EditorWithMask GetEditor(Control control)
            {
                return this.EditorList[control] as EditorWithMask;
            }

            /// <summary>
            /// Drops the attached window entry on disposal; the handler then removes itself.
            /// </summary>
            private void OnControlDisposed(object sender, EventArgs e)
            {
                this.RemoveWaitForHandleCreated(sender as Control);
                this.SubclassList.Remove(sender);

                if (sender is Control)
                    ((Control)sender).Disposed -= new EventHandler(this.OnControlDisposed);
            }

            /// <summary>
            /// The four lists are created on first use.
            /// </summary>
            private ListDictionary EditorList
            {
                get
                {
                    if (this.editorList == null)
                        this.editorList = new ListDictionary();

                    return this.editorList;
                }
            }

            private ListDictionary ControlList
            {
                get
                {
                    if (this.controlList == null)
                        this.controlList = new ListDictionary();

                    return this.controlList;
                }
            }

            private ListDictionary SubclassList
            {
                get
                {
                    if (this.subclassList == null)
                        this.subclassList = new ListDictionary();

                    return this.subclassList;
                }
            }

            private ListDictionary PendingHandleCreationList
            {
                get
                {
                    if (this.pendingHandleCreationList == null)
                        this.pendingHandleCreationList = new ListDictionary();

                    return this.pendingHandleCreationList;
                }
            }

            /// <summary>
            /// Answers edit-control selection, line and text queries with the editor's single-line
            /// text; every other message goes to the control.
            /// </summary>
            [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            private class AccessibleTextSubclasser : NativeWindow
            {
                private const int EM_GETSEL = 176;
                private const int EM_LINEFROMCHAR = 201;
                private const int EM_LINEINDEX = 187;
                private const int EM_LINELENGTH = 193;
                private const int EM_GETLINE = 196;

                public AccessibleTextSubclasser()
                {
                }

                protected override void WndProc(ref Message msg)
                {
                    switch (msg.Msg)
                    {
                        // Line index and line-from-character queries always answer 0, as the text
                        // is treated as one line.
                        case EM_LINEINDEX:
                        case EM_LINEFROMCHAR:
                            msg.Result = IntPtr.Zero;
                            return;

                        case EM_GETSEL:
                        case EM_LINELENGTH:
                        case EM_GETLINE:
                            // Selection, line length and line text are answered by the editor when
                            // one is mapped; otherwise the default procedure handles them.
                            if (!ProcessEditMessage(ref msg))
                                base.WndProc(ref msg);
                            break;

                        default:
                            base.WndProc(ref msg);
                            break;
                    }
                }

                private static bool ProcessEditMessage(ref Message msg)
                {
                    // The editor is found from the window handle through AccessibleTextManager; no
                    // control or no editor leaves the message unhandled.
                    Control control = Control.FromHandle(msg.HWnd);
                    if (control == null)
                        return false;

                    EditorWithMask editor = AccessibleTextManager.GetMaskEditor(control);
                    if (editor == null)
                        return false;

                    switch (msg.Msg)
                    {
                        case EM_GETSEL:
                            // Start and end go to the WParam and LParam pointers when given and
                            // are packed into the result, start in the low 16 bits; start 2 and
                            // end 5 give 2 + (5 << 16) = 327682.
                            int selectionStart = editor.SelectionStart;
                            int selectionEnd = selectionStart + editor.SelectionLength;

                            if (msg.WParam != IntPtr.Zero)
                                Marshal.WriteInt32(msg.WParam, selectionStart);

                            if (msg.LParam != IntPtr.Zero)
                                Marshal.WriteInt32(msg.LParam, selectionEnd);

                            msg.Result = new IntPtr(selectionStart + (selectionEnd << 16));
                            break;

                        case EM_LINEFROMCHAR:
                            msg.Result = IntPtr.Zero;
                            break;

                        case EM_LINEINDEX:
                            msg.Result = IntPtr.Zero;
                            break;

                        case EM_LINELENGTH:
                            // A character index beyond the text gives 0, any other the whole text
                            // length, as there is only one line.
                            int charIndex = (int)msg.WParam.ToInt64();
                            int textLength = editor.TextLength;
                            if (charIndex > textLength)
                                msg.Result = IntPtr.Zero;
                            else
                                msg.Result = new IntPtr(textLength);
                            break;

                        case EM_GETLINE:
                            // The first 16-bit word of the LParam buffer holds its capacity in
                            // characters; up to that many are copied without a terminator and the
                            // count returned; empty text returns 0.
                            string text = editor.CurrentEditText;
                            if (text == null || text.Length == 0)
                            {
                                msg.LParam = IntPtr.Zero;
                                msg.Result = IntPtr.Zero;
                            }
                            else
                            {
                                int bufferSize = Marshal.ReadInt16(msg.LParam);
                                char[] chars = text.ToCharArray(0, Math.Min(bufferSize, text.Length));
                                Marshal.Copy(chars, 0, msg.LParam, chars.Length);
                                msg.Result = new IntPtr(chars.Length);
                            }
                            break;

                        default:
                            return false;
                    }

                    return true;
                }
            }
        }

        #endregion //Nested helper types

        #region EditorWithMaskCachedPropertyValues structure

        /// <summary>
        /// Indexes for the two cached selected-text style values.
        /// </summary>
        internal enum CachedStyleProperties
        {
            SelectedTextForeColor,
            SelectedTextBackColor,
        }

        #endregion //EditorWithMaskCachedPropertyValues structure

        #region Delegates

        /// <summary>
        /// The delegate for EditorWithMask.InvalidChar event.
        /// </summary>
        public delegate void InvalidCharEventHandler(object sender, InvalidCharEventArgs e);

        /// <summary>
        /// Specifies the behavior when EditorWithMask performs an invalid operation.
        /// </summary>
        public delegate void InvalidOperationEventHandler(object sender, InvalidOperationEventArgs e);

        #endregion //Delegates
    }
}
