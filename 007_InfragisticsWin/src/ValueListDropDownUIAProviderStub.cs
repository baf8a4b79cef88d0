/*
 * Exposes a value list drop-down to UI Automation as a pane whose one child is a provider for its
 * value list, whose children are per-item providers. The pane stub creates the list stub on first
 * use and forwards first child, last child and hit testing to it. The list stub maps a point to a
 * UI element, climbs to the enclosing item element and returns the provider for that item's index
 * in the value list. Item stubs go the other way, finding their own element to get screen bounds,
 * and apply selection and scrolling to the value list and its drop down.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation.Stubs;
using Control = System.Windows.Forms.Control;
   

namespace Infragistics.Win
{
    internal class ValueListDropDownUIAProviderStub : UltraControlBase.UltraControlUIAProviderStub
    {
        /// <summary>
        /// Built once by ValueListStub and reused, so every child query returns the same list
        /// provider.
        /// </summary>
        private ValueListUIAProviderStub valueListStub;
     
        internal ValueListDropDownUIAProviderStub(ValueListDropDown context) : base(context)
        {
        }
        
        private ValueListDropDown ValueListDropDown
        {
            get
            {
                return this.Context as ValueListDropDown;
            }
        }
     
        private ValueListUIAProviderStub ValueListStub
        {
            get
            {
                if (this.valueListStub == null)
                {
                    // The pane stub is passed as parent so the list stub can navigate back to it
                    // and reach the drop down through it.
                    this.valueListStub = new ValueListUIAProviderStub(
                        this.ValueListDropDown.ValueList, this);
                }

                return this.valueListStub;
            }
        }
        
        public override ControlType GetControlType()
        {
            return ControlType.Pane;
        }

        public override IRawElementProviderFragment GetFirstChild()
        {
            // The value list is the pane's only child, so first and last child are the same
            // provider.
            return this.ValueListStub.Provider;
        }

        public override IRawElementProviderFragment GetLastChild()
        {         
            return ValueListStub.Provider;
        }

        public override IRawElementProviderFragment ElementProviderFromPoint(Point clientPoint)
        {
            return this.ValueListStub.ElementProviderFromPoint(clientPoint);
        }

        #region ValueListUIAProviderStub
        public class ValueListUIAProviderStub : ValueList.ValueListBaseUIAProviderStub
        {
            public ValueListUIAProviderStub(ValueList valueList, FragmentUIAProviderStub parent) 
                : base(valueList, parent)
            {                
            }

            /// <summary>
            /// Makes the base list stub build drop-down item stubs, which add bounds, scrolling and
            /// selection support.
            /// </summary>
            protected override ValueList.ValueListBaseUIAProviderStub.ValueListItemUIAProviderStub CreateValueListItemStub(int index)
            {
                return new ValueListDropDownItemUIAProviderStub(this, index);
            }

            protected override bool GetIsEnabled()
            {
                // Enabled state follows the drop-down control rather than the value list.
                return this.ValueListDropDown.Enabled;
            }
       
            public override IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                // The list has no fragment root of its own and uses the pane's.
                return GetParentStub().GetFragmentRoot();
            }

            private UIElement UIElement
            {
                get { return this.ValueListDropDown.UIElement; }
            }

            private ValueListDropDown ValueListDropDown
            {
                get
                {
                    return (GetParentStub() as ValueListDropDownUIAProviderStub).ValueListDropDown;
                }
            }

            public IRawElementProviderFragment ElementProviderFromPoint(Point clientPoint)
            {                                
                // The point is in the drop down's client coordinates; the element found may be an
                // item's text, image or check box child rather than the item itself.
                UIElement element = UIElement.ElementFromPoint(clientPoint);
                if (element != null)
                {
                    IRawElementProviderFragment child = GetChildProviderFromUIElement(element);
                    return child;
                }

                return null;
            }           
     
            IRawElementProviderFragment GetChildProviderFromUIElement(UIElement element)
            {                
                // Climbing to the item ancestor makes hits on any part of an item resolve to that
                // item.
                ValueListItemUIElement valueListItemUIElement = element.GetAncestor(typeof(ValueListItemUIElement)) as ValueListItemUIElement;

                if (valueListItemUIElement != null)
                {
                    ValueList valueList = valueListItemUIElement.ValueList;                    
                    if (valueList != null && valueList.ValueListItems != null)
                    {
                        // The provider index is the item's position in ValueListItems, not its
                        // visible row, so scrolling does not change which provider is returned.
                        int index = valueList.ValueListItems.IndexOf(valueListItemUIElement.ValueListItem);
                        return GetItem(index);
                    }
                }

                return null;
            }

            /// <summary>
            /// Looks up the item element by the provider's item; the container only creates
            /// elements for items that fit on screen, so an item scrolled out of view gives null.
            /// </summary>
            protected UIElement GetChildUIElement(FragmentUIAProviderStub child)
            {
                ValueListDropDownItemUIAProviderStub provider = child as ValueListDropDownItemUIAProviderStub;
                
                if (provider != null)
                {
                    UIElement uiElement = this.UIElement;
                    if (uiElement != null)
                    {
                        return uiElement.GetDescendant(typeof(ValueListItemUIElement), provider.Item) as ValueListItemUIElement;
                    }                        
                }

                return null;
            }                            

            protected class ValueListDropDownItemUIAProviderStub : ValueList.ValueListBaseUIAProviderStub.ValueListItemUIAProviderStub, IScrollItemProvider, ISelectionItemProvider
            {
                internal ValueListDropDownItemUIAProviderStub(ValueListUIAProviderStub parent, int index) 
                    : base(parent, index)
                {
                }

                public override Rectangle GetBoundingRectangle()
                {
                    UIElement uiElement = ValueListStub.GetChildUIElement(this);
                    if (uiElement != null)
                    {
                        Control control = uiElement.Control;
                        if (control != null && 
                            !control.IsDisposed && 
                            !control.Disposing)
                        {                        
                            // The element rect is in control client coordinates and is converted
                            // to screen coordinates as UI Automation expects; with no element or a
                            // disposed control the bounds are Rectangle.Empty.
                            return control.RectangleToScreen(uiElement.Rect);
                        }
                    }

                    return Rectangle.Empty;
                }

                internal ValueListItem Item
                {
                    get
                    {
                        // Index is taken as a position in ValueListItems, matching the index
                        // chosen in GetChildProviderFromUIElement.
                        return ((ValueList)this.ValueList).ValueListItems[this.Index];
                    }
                }

                ValueListUIAProviderStub ValueListStub
                {
                    get
                    {
                        return this.GetParentStub() as ValueListUIAProviderStub;
                    }
                }

                #region IScrollItemProvider Members
                /// <summary>
                /// Scrolls only while the list is open, since BringItemIntoView acts on the
                /// drop-down.
                /// </summary>
                void IScrollItemProvider.ScrollIntoView()
                {
                    ValueList valueList = (ValueList)this.ValueList;

                    // Don't do bring item into view if value list doesn't have a drop down or if
                    // the drop down is not dropped down.
                    //
                    if ( valueList.HasDropDown && valueList.DropDown.IsDroppedDown )
                        valueList.DropDown.BringItemIntoView( this.Index, ValueListDropDownAction.SelectFirstItem );
                }
                #endregion //IScrollItemProvider Members

                #region ISelectionItemProvider Members
                void ISelectionItemProvider.AddToSelection()
                {
                    ValueList valueList = (ValueList)this.ValueList;
                    // Selection is single-item, so adding to the selection selects this item the
                    // same way Select does.
                    valueList.SetSelectedIndex(this.Index);
                }

                bool ISelectionItemProvider.IsSelected
                {
                    get
                    {
                        // An item counts as selected when the list stub's SelectedIndex matches
                        // its index.
                        return ValueListStub.SelectedIndex == this.Index;
                    }
                }

                void ISelectionItemProvider.RemoveFromSelection()
                {
                    ValueList valueList = (ValueList)this.ValueList;
                    // Clears the list's selected item no matter which item the call is made on.
                    valueList.SelectedItem = null;
                }

                void ISelectionItemProvider.Select()
                {
                    ValueList valueList = (ValueList)this.ValueList;
                    valueList.SetSelectedIndex(this.Index);
                }

                IRawElementProviderSimple ISelectionItemProvider.SelectionContainer
                {
                    get
                    {
                        // The containing list provider is this item's parent.
                        return this.Navigate(NavigateDirection.Parent);
                    }
                } 
                #endregion //ISelectionItemProvider Members
            }
        }
        #endregion //ValueListUIAProviderStub         
    }




}
