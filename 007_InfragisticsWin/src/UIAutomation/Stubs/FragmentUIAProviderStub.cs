using System;
using System.Collections.Generic;

using System.Windows.Automation.Provider;
using System.Windows.Automation;
using Infragistics.Win.UIAutomation.Proxies;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.UIAutomation.Stubs
{
    /// <summary>
    /// Implements basic stub behavior and helpers for UIA fragment providers
    /// </summary>
    public abstract class FragmentUIAProviderStub
    {
        #region Fields

        private int[] runtimeId;

        private IRawElementProviderFragment provider;

        private Control marshallingControl;		

        /// <summary>
        /// Value from UiaCoreProviderApi.h
        /// </summary>
        private const int ProviderOptionUseComThreading = 0x20;

        /// <summary>
        /// Custom property for cached automation id
        /// </summary>
        private string automationId;

        /// <summary>
        /// Custom property for the name on the element
        /// </summary>
        private string name;

        /// <summary>
        /// Custom property for the help text on the element
        /// </summary>
        private string helpText;

        /// <summary>
        /// Custom property for the localized control type
        /// </summary>
        private string localizedControlType;

        /// <summary>
        /// Lazy loaded reference to custom properties aggregation
        /// </summary>
        private CustomProperties customProperties;        

        /// <summary>
        /// Context specific on the instance of the stub.
        /// </summary>
        private object context;

        #endregion

        #region CTor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        protected FragmentUIAProviderStub(object context)
        {
            // A null context is rejected here, so Context is never null for a stub that was built.
            if (context == null)
                throw new ArgumentNullException("context");

            // The context is fixed at construction and cannot be changed later.
            this.context = context;
        }
        
        #endregion // CTor

        #region Methods

        #region Public Methods


        #region ClearCachedAutomationId - called by the control to clear the cached automation id

        /// <summary>
        /// Called by the control to clear the cached automation id
        /// </summary>
        public void ClearCachedAutomationId()
        {
            this.automationId = null;
        }
        #endregion // ClearCachedAutomationId

        #region GetControlType - returns the type of uia control element

        /// <summary>
        /// Returns the type of uia control element
        /// </summary>
        /// <returns></returns>
        public abstract ControlType GetControlType();		

        #endregion // GetControlType

        #region GetIsEnabled - returns whether the element is enabled
        /// <summary>
        /// Returns whether the element is enabled
        /// </summary>
        /// <returns></returns>
        protected abstract bool GetIsEnabled();
        #endregion // GetIsEnabled

        #region GetIsKeyboardFocusable - returns whether the element is keyboard focusable

        /// <summary>
        /// Returns whether the element is keyboard focusable
        /// </summary>
        /// <returns></returns>
        protected abstract bool GetIsKeyboardFocusable();
        #endregion // GetIsKeyboardFocusable

        #region GetMarshallingControl - returns the control to use for thread marshalling

        /// <summary>
        /// Returns the control to use for thread marshalling
        /// </summary>
        /// <returns></returns>
        protected abstract Control GetMarshallingControl();

        #endregion // GetMarshallingControl

        #region GetParent - returns the parent of this element

        /// <summary>
        /// Returns the parent of this element
        /// </summary>
        /// <returns></returns>
        public abstract IRawElementProviderFragment GetParent();
        #endregion // GetParent

        #region Properties

        internal Control MarshallingControl
        {
            get
            {
                // The control is fetched again after it has been disposed, so a recreated control
                // replaces the stale reference on the next use.
                if (this.marshallingControl == null || this.marshallingControl.IsDisposed)
                    this.marshallingControl = this.GetMarshallingControl();

                return this.marshallingControl;
            }
        }

        #endregion //	MarshallingControl

        #region Context

        /// <summary>
        /// Returns the supplied context for this element
        /// </summary>
        public object Context { get { return this.context; } }

        #endregion // Context

        #region HelpText

        /// <summary>
        /// Returns or sets the help text
        /// </summary>
        public string HelpText
        {
            get
            {
                return this.helpText;
            }
            set
            {
                this.helpText = value;
            }
        }

        #endregion // HelpText

        #region IsDelegatingProvider

        /// <summary>
        /// Returns true if this provider doesn't represent UIA fragment on its own but rather is the parent of child stubs and delegates all 
        /// the fragment operations down to the children.
        /// </summary>
        public virtual bool IsDelegatingProvider { get { return false; } }

        #endregion // IsDelegatingProvider

        #region LocalizedControlType

        /// <summary>
        /// Returns or sets the localized control type.
        /// </summary>
        public string LocalizedControlType
        {
            get
            {
                return this.localizedControlType;
            }
            set
            {
                this.localizedControlType = value;
            }
        }

        #endregion // LocalizedControlType

        #region Name

        /// <summary>
        /// Returns or sets the element name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        #endregion // Name	
        #region Provider

        /// <summary>
        /// Gets the IRawElementProvider instance wrapping this stub implementation.
        /// </summary>
        public IRawElementProviderFragment Provider
        {
            get
            {
                // The wrapping provider is created once and reused, so every navigation result for
                // this stub is the same object.
                if (this.provider == null)
                    this.provider = this.CreateProviderInstance();

                return this.provider;
            }
        }

        #endregion // Provider

        #endregion // Public Methods

        #region Protected and Internal Methods

        #region CustomProperties

        /// <summary>
        /// Returns the custom properties/strings used by this element
        /// </summary>
        private CustomProperties CustomProperties
        {
            get
            {
                // lazy load the custom properties since instances of this class
                // may never use them
                if (this.customProperties == null)
                    this.customProperties = new CustomProperties(this.GetObjectIdentifier(), this is FragmentRootUIAProviderStub);
                return this.customProperties;
            }
        }

        #endregion

        #region CreateAutomationId

        /// <summary>
        /// Lazy loads the GetAutomationId property invoked by automation. That method delegates 
        /// to this method which can be overridden to create the automation id.
        /// </summary>
        /// <returns></returns>
        protected virtual string CreateAutomationId()
        {
            return null;
        }
    
        #endregion // CreateAutomationId

        #region CreateProviderInstance

        /// <summary>
        /// Lazy loads the Provider instance.
        /// </summary>
        /// <returns></returns>
        protected virtual IRawElementProviderFragment CreateProviderInstance()
        {
            return new FragmentUIAProviderProxy(this);
        }

        #endregion // CreateProviderInstance

        #region GetAcceleratorKey

        /// <summary>
        /// Returns the accelerator key which is the key combination for invoking the action. This should be overridden for example if an
        /// element implements a pattern like IInvokingProvider.
        /// </summary>
        /// <returns></returns>
        protected virtual string GetAcceleratorKey()
        {
            return null;
        }


        #endregion // GetAcceleratorKey

        #region GetAccessKey

        /// <summary>
        /// Returns the access key which is the key combination for navigating to the element. This should be overridden for example if an
        /// element implements a pattern like IInvokingProvider.
        /// </summary>
        /// <returns></returns>
        protected virtual string GetAccessKey()
        {
            return null;
        }

        #endregion // GetAccessKey

        #region GetAutomationId

        /// <summary>
        /// Returns the automation id which is used by accessibility tools like automation recording/playback apps. Override CreateAutomationId
        /// method which is invoked to lazy initialize the actual id.
        /// </summary>
        /// <returns></returns>
        protected virtual string GetAutomationId()
        {
            // The automation id is cached only when CreateAutomationId returns a non-empty string,
            // so a null or empty result is asked for again on every call. ClearCachedAutomationId
            // forces a rebuild after the control changes the id.
            if (this.automationId == null)
            {
                // Delegating providers have an AutomationId set only to be used during
                // automatic or scripted tool playback.  They are included in the runtime
                // environment only as a search aid, so their Ids are bracketed when
                // prepended to real descendants.
                //
                string format = this.IsDelegatingProvider ? "[{0}] " : "{0}";

                string tempId = this.CreateAutomationId();
                if (!string.IsNullOrEmpty(tempId))                
                    this.automationId = string.Format(format, tempId);
            }

            // The parent prefix is rebuilt on every call and never cached. A change in the
            // parent's id therefore shows up in the child without clearing the child's cache.
            string parentAutomationId = null;
            // An element with no id of its own returns null and does not take on its delegating
            // parent's id.
            if (this.automationId != null)
            {
                FragmentUIAProviderStub parentStub = this.GetParentStub();
                // Only a delegating parent adds its id, and the parent's GetAutomationId recurses.
                // A chain of delegating ancestors therefore stacks one bracketed prefix per level,
                // outermost first.
                if (parentStub != null && parentStub.IsDelegatingProvider)
                    parentAutomationId = parentStub.GetAutomationId();
            }

            // With no prefix the cached id is returned as it is. Otherwise the prefix, which
            // already ends in a space, is joined to the id without a separator.
            return (parentAutomationId == null) ? this.automationId : string.Format("{0}{1}", parentAutomationId, this.automationId);
        }

        #endregion // GetAutomationId

        #region GetClassName

        /// <summary>
        /// Returns the class name used by automation utilities like AccProbe,UISpy.
        /// </summary>
        /// <returns></returns>
        protected internal virtual string GetClassName()
        {
            return null;
        }

        #endregion // GetClassName

        #region GetClickablePointInScreenCoords

        /// <summary>
        /// Returns a point within the boundaries of the element that can be used to invoke a click event. One example is a form that is open partially not visible on the screen.
        /// If the click point is outside of visible range then you can calculate a visible range point or return false if there is none.
        /// </summary>
        /// <param name="point"></param>
        /// <returns>Returns true if it is possible to click the element</returns>
        protected internal virtual bool GetClickablePointInScreenCoords(out System.Windows.Point point)
        {
            // If not clickable return a point of -1,-1
            point = new System.Windows.Point( -1,-1);
            return false;
        }

        #endregion // GetClickablePointInScreenCoords

        #region GetDefaultLocalizedControlType

        /// <summary>
        /// Returns the default localized name of the list item.
        /// </summary>
        /// <returns></returns>
        protected internal virtual string GetDefaultLocalizedControlType()
        {
            return this.GetControlType().LocalizedControlType;
        }

        #endregion // GetDefaultLocalizedControlType

        #region GetDefaultName

        /// <summary>
        /// Returns the name of the UI element instance
        /// </summary>
        /// <returns></returns>
        protected internal virtual string GetDefaultName()
        {
            return string.Empty;
        }

        #endregion // GetDefaultName

        #region GetDefaultHelpText

        /// <summary>
        /// Returns the help text which provides more information about the element
        /// </summary>
        /// <returns></returns>
        protected virtual string GetDefaultHelpText()
        {
            return null;
        }

        #endregion // GetDefaultHelpText


        #region GetFragmentRoot - returns the root UIA fragment

        /// <summary>
        /// Returns the root UIA fragment of a list item. If list item doesn't have a parent then it will return itself.
        /// </summary>
        /// <returns></returns>
        public abstract IRawElementProviderFragmentRoot GetFragmentRoot();

        #endregion // GetFragmentRoot	

        #region GetHasKeyboardFocus

        /// <summary>
        /// Returns whether this element has current keyboard focus
        /// </summary>
        /// <returns></returns>
        protected virtual bool GetHasKeyboardFocus()
        {
            return false;
        }

        #endregion // GetHasKeyboardFocus	

        #region GetHelpTextResolved

        private string GetHelpTextResolved() 
        {
            // A help text set on the stub, even an empty one, overrides the default. Only null
            // falls back to the default.
            if (this.helpText != null)
                return this.helpText;

            return this.GetDefaultHelpText();
        }

        #endregion // GetHelpTextResolved

        #region GetIsOffscreen

        /// <summary>
        /// Returns true if the element is positioned offscreen. Return false if this information is not available.
        /// </summary>
        /// <param name="isOffScreen"></param>
        /// <returns></returns>
        protected virtual bool GetIsOffscreen(out bool isOffScreen)
        {
            isOffScreen = false;
            
            return false;
        }

        #endregion // GetIsOffscreen		

        #region GetIsPassword

        /// <summary>
        /// Returns true if the provider represents a password field.
        /// </summary>
        /// <returns></returns>
        public virtual bool GetIsPassword()
        {
            return false;
        }

        #endregion // GetIsPassword

        #region GetItemStatus

        /// <summary>
        /// Called to query the value of the item to be retrieved by the Provider's 
        /// ItemStatus property. Default behavior uses the provider's custom
        /// property dictionary.
        /// </summary>
        /// <returns></returns>
        private String GetItemStatus()
        {
            // The subclass refreshes the values on every ItemStatus query before they are turned
            // into the returned string, so the status reflects the current state.
            RefreshCustomProperties(this.CustomProperties);
            return this.CustomProperties.TokenizedString;
        }

        #endregion // GetItemStatus	


        #region GetLastChild - returns the last child element

        /// <summary>
        /// Returns the last child element
        /// </summary>
        /// <returns></returns>
        public virtual IRawElementProviderFragment GetLastChild()
        {
            // The list is scanned from the end. The last non-delegating entry is returned, or the
            // last visible child found inside a delegating entry. Delegating entries with nothing
            // visible are passed over.
            List<FragmentUIAProviderStub> childStubs = this.GetOrderedChildStubList();
            if (childStubs != null)
            {
                for (int i = childStubs.Count - 1; i >= 0; i--)
                {
                    FragmentUIAProviderStub childStub = childStubs[i];

                    if (childStub != null)
                    {
                        if (childStub.IsDelegatingProvider == false)
                            return childStub.Provider;

                        IRawElementProviderFragment lastChild = childStub.Provider.Navigate(NavigateDirection.LastChild);
                        if (lastChild != null)
                            return lastChild;
                    }
                }
            }

            return null;
        }

        #endregion // GetLastChild	

        #region GetLocalizedControlTypeResolved

        private string GetLocalizedControlTypeResolved() 
        {
            // Only null falls back to the default text taken from the control type, so an empty
            // string set here is reported as empty.
            if (this.localizedControlType != null)
                return this.localizedControlType;

            return this.GetDefaultLocalizedControlType();
        }

        #endregion // GetLocalizedControlTypeResolved

        #region GetNameResolved

        private string GetNameResolved() 
        {
            // Only null falls back to GetDefaultName, so an empty name set here overrides the
            // default.
            if (this.name != null)
                return this.name;

            return this.GetDefaultName();
        }

        #endregion // GetNameResolved

        #region GetObjectIdentifier 

        /// <summary>
        /// Returns the object identifier to use within the custom properties property. By default it returns the type of this instance.
        /// </summary>
        /// <returns></returns>
        protected virtual string GetObjectIdentifier()
        {
            return this.GetType().ToString();
        }

        #endregion // GetObjectIdentifier

        #region GetOrderedChildStubList

        /// <summary>
        /// Returns a list of child stubs ordered in a tab navigation order.
        /// </summary>
        /// <returns></returns>
        protected virtual List<FragmentUIAProviderStub> GetOrderedChildStubList()
        {
            return null;
        }

        #endregion // GetOrderedChildStubList

        #region GetOrientation

        /// <summary>
        /// Returns the orientation of the element
        /// </summary>
        /// <returns></returns>
        protected internal virtual OrientationType GetOrientation()
        {
            return OrientationType.None;
        }

        #endregion // GetOrientation

        #region GetParent

        /// <summary>
        /// Returns the parent of this stub.
        /// </summary>
        /// <returns></returns>
        protected internal virtual FragmentUIAProviderStub GetParentStub()
        {
            IRawElementProviderFragment parent = this.GetParent();
            FragmentUIAProviderStub parentStub = Utilities.GetStub(parent);
            return parentStub;
        }

        #endregion // GetParent

        #region GetPatternProvider

        /// <summary>
        /// Returns the provider of the automation pattern
        /// </summary>
        public virtual object GetPatternProvider( AutomationPatternIds patternId )
        {
            Type providerType = Utilities.GetInterfaceType(patternId);
            // The stub itself is returned when its own type carries the pattern's interface.
            // Patterns put on separate objects need an override of this method.
            if (providerType != null && providerType.IsAssignableFrom(this.GetType()))
                return this;

            // Control type specific stubs must override this method and delegate calls to other patterns supported by that type.

            return null;
        }

        #region QueryPatternProperty

        /// <summary>
        /// This method returns null when the pattern is not supported, or when the property is not
        /// one handled for that pattern. UI Automation then falls back to its default for the
        /// property.
        /// </summary>
        private object QueryPatternProperty( AutomationPatternIds patternId, AutomationPropertyIds propertyId )
        {
            switch ( patternId )
            {
                case AutomationPatternIds.DockPatternId:
                    IDockProvider dockPattern = this.GetPatternProvider(patternId) as IDockProvider;
                    if (null != dockPattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.DockPatternDockPositionPropertyId:
                                return dockPattern.DockPosition;
                        }
                    }
                    break;
                case AutomationPatternIds.ExpandCollapsePatternId:
                    IExpandCollapseProvider expandCollapsePattern = this.GetPatternProvider(patternId) as IExpandCollapseProvider;
                    if (null != expandCollapsePattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.ExpandCollapsePatternExpandCollapseStatePropertyId:
                                return expandCollapsePattern.ExpandCollapseState;
                        }
                    }
                    break;
                case AutomationPatternIds.GridItemPatternId:
                    IGridItemProvider gridItemPattern = this.GetPatternProvider(patternId) as IGridItemProvider;
                    if (null != gridItemPattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.GridItemPatternColumnPropertyId:
                                return gridItemPattern.Column;
                            case AutomationPropertyIds.GridItemPatternColumnSpanPropertyId:
                                return gridItemPattern.ColumnSpan;
                            case AutomationPropertyIds.GridItemPatternContainingGridPropertyId:
                                return gridItemPattern.ContainingGrid;
                            case AutomationPropertyIds.GridItemPatternRowPropertyId:
                                return gridItemPattern.Row;
                            case AutomationPropertyIds.GridItemPatternRowSpanPropertyId:
                                return gridItemPattern.RowSpan;
                        }
                    }
                    break;
                case AutomationPatternIds.GridPatternId:
                    IGridProvider gridPattern = this.GetPatternProvider(patternId) as IGridProvider;
                    if (null != gridPattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.GridPatternRowCountPropertyId:
                                return gridPattern.RowCount;
                            case AutomationPropertyIds.GridPatternColumnCountPropertyId:
                                return gridPattern.ColumnCount;
                        }
                    }
                    break;
                case AutomationPatternIds.MultipleViewPatternId:
                    IMultipleViewProvider multipleViewPattern = this.GetPatternProvider(patternId) as IMultipleViewProvider;
                    if (null != multipleViewPattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.MultipleViewPatternCurrentViewPropertyId:
                                return multipleViewPattern.CurrentView;
                            case AutomationPropertyIds.MultipleViewPatternSupportedViewsPropertyId:
                                return multipleViewPattern.GetSupportedViews();
                        }
                    }
                    break;
                case AutomationPatternIds.RangeValuePatternId:
                    IRangeValueProvider rangeValuePattern = this.GetPatternProvider(patternId) as IRangeValueProvider;
                    if (null != rangeValuePattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.RangeValuePatternIsReadOnlyPropertyId:
                                return rangeValuePattern.IsReadOnly;
                            case AutomationPropertyIds.RangeValuePatternLargeChangePropertyId:
                                return rangeValuePattern.LargeChange;
                            case AutomationPropertyIds.RangeValuePatternMaximumPropertyId:
                                return rangeValuePattern.Maximum;
                            case AutomationPropertyIds.RangeValuePatternMinimumPropertyId:
                                return rangeValuePattern.Minimum;
                            case AutomationPropertyIds.RangeValuePatternSmallChangePropertyId:
                                return rangeValuePattern.SmallChange;
                            case AutomationPropertyIds.RangeValuePatternValuePropertyId:
                                return rangeValuePattern.Value;
                        }
                    }
                    break;
                case AutomationPatternIds.ScrollPatternId:
                    IScrollProvider scrollPattern = this.GetPatternProvider(patternId) as IScrollProvider;
                    if (null != scrollPattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.ScrollPatternHorizontallyScrollablePropertyId:
                                return scrollPattern.HorizontallyScrollable;
                            case AutomationPropertyIds.ScrollPatternHorizontalScrollPercentPropertyId:
                                return scrollPattern.HorizontalScrollPercent;
                            case AutomationPropertyIds.ScrollPatternHorizontalViewSizePropertyId:
                                return scrollPattern.HorizontalViewSize;
                            case AutomationPropertyIds.ScrollPatternVerticallyScrollablePropertyId:
                                return scrollPattern.VerticallyScrollable;
                            case AutomationPropertyIds.ScrollPatternVerticalScrollPercentPropertyId:
                                return scrollPattern.VerticalScrollPercent;
                            case AutomationPropertyIds.ScrollPatternVerticalViewSizePropertyId:
                                return scrollPattern.VerticalViewSize;
                        }
                    }
                    break;
                case AutomationPatternIds.SelectionItemPatternId:
                    ISelectionItemProvider selectionItemPattern = this.GetPatternProvider(patternId) as ISelectionItemProvider;
                    if (null != selectionItemPattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.SelectionItemPatternIsSelectedPropertyId:
                                return selectionItemPattern.IsSelected;
                            case AutomationPropertyIds.SelectionItemPatternSelectionContainerPropertyId:
                                return selectionItemPattern.SelectionContainer;
                        }
                    }
                    break;
                case AutomationPatternIds.SelectionPatternId:
                    ISelectionProvider selectionPattern = this.GetPatternProvider(patternId) as ISelectionProvider;
                    if (null != selectionPattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.SelectionPatternSelectionPropertyId:
                                return selectionPattern.GetSelection();
                            case AutomationPropertyIds.SelectionPatternCanSelectMultiplePropertyId:
                                return selectionPattern.CanSelectMultiple;
                            case AutomationPropertyIds.SelectionPatternIsSelectionRequiredPropertyId:
                                return selectionPattern.IsSelectionRequired;
                        }
                    }
                    break;
                case AutomationPatternIds.TableItemPatternId:
                    ITableItemProvider tableItemPattern = this.GetPatternProvider(patternId) as ITableItemProvider;
                    if (null != tableItemPattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.TableItemPatternRowHeaderItemsPropertyId:
                                return tableItemPattern.GetRowHeaderItems();
                            case AutomationPropertyIds.TableItemPatternColumnHeaderItemsPropertyId:
                                return tableItemPattern.GetColumnHeaderItems();
                        }
                    }
                    break;
                case AutomationPatternIds.TablePatternId:
                    ITableProvider tablePattern = this.GetPatternProvider(patternId) as ITableProvider;
                    if (null != tablePattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.TablePatternRowHeadersPropertyId:
                                return tablePattern.GetRowHeaders();
                            case AutomationPropertyIds.TablePatternColumnHeadersPropertyId:
                                return tablePattern.GetColumnHeaders();
                        }
                    }
                    break;
                case AutomationPatternIds.TogglePatternId:
                    IToggleProvider togglePattern = this.GetPatternProvider(patternId) as IToggleProvider;
                    if (null != togglePattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.TogglePatternToggleStatePropertyId:
                                return togglePattern.ToggleState;
                        }
                    }
                    break;
                case AutomationPatternIds.TransformPatternId:
                    ITransformProvider transformPattern = this.GetPatternProvider(patternId) as ITransformProvider;
                    if (null != transformPattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.TransformPatternCanMovePropertyId:
                                return transformPattern.CanMove;
                            case AutomationPropertyIds.TransformPatternCanResizePropertyId:
                                return transformPattern.CanResize;
                            case AutomationPropertyIds.TransformPatternCanRotatePropertyId:
                                return transformPattern.CanRotate;
                        }
                    }
                    break;
                case AutomationPatternIds.ValuePatternId:
                    IValueProvider valuePattern = this.GetPatternProvider(patternId) as IValueProvider;
                    if (null != valuePattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.ValuePatternValuePropertyId:
                                return valuePattern.Value;
                            case AutomationPropertyIds.ValuePatternIsReadOnlyPropertyId:
                                return valuePattern.IsReadOnly;
                        }
                    }
                    break;
                case AutomationPatternIds.WindowPatternId:
                    IWindowProvider windowPattern = this.GetPatternProvider(patternId) as IWindowProvider;
                    if (null != windowPattern)
                    {
                        switch (propertyId)
                        {
                            case AutomationPropertyIds.WindowPatternCanMaximizePropertyId:
                                return windowPattern.Maximizable;
                            case AutomationPropertyIds.WindowPatternCanMinimizePropertyId:
                                return windowPattern.Minimizable;
                            case AutomationPropertyIds.WindowPatternWindowVisualStatePropertyId:
                                return windowPattern.VisualState;
                            case AutomationPropertyIds.WindowPatternWindowInteractionStatePropertyId:
                                return windowPattern.InteractionState;
                            case AutomationPropertyIds.WindowPatternIsModalPropertyId:
                                return windowPattern.IsModal;
                            case AutomationPropertyIds.WindowPatternIsTopmostPropertyId:
                                return windowPattern.IsTopmost;
                        }
                    }
                    break;
            }

            return null;
        }

        #endregion // QueryPatternProperty

        #endregion // GetPatternProvider		

        #region GetRuntimeId

        /// <summary>
        /// A root returns null here, so UI Automation takes the root's identity from its host
        /// window instead.
        /// </summary>
        internal int[] GetRuntimeId()
        {
            if (this is FragmentRootUIAProviderStub)
                return null;

            // The id is created once and kept for the life of the stub, so every call reports the
            // same runtime id for this element. The first slot is fixed at 3, and the second slot
            // is a value from Utilities.GenerateNextRuntimeId.
            if (null == this.runtimeId)
                this.runtimeId = new int[2] { 3, Utilities.GenerateNextRuntimeId() };

            return this.runtimeId;
        }

        #endregion // GetRuntimeId

        #region GetBoundingRect

        internal Rect GetBoundingRect()
        {
            // The Windows Forms rectangle is converted to the WPF-style Rect type that UI
            // Automation uses.
            return Utilities.RectFromRectangle( this.GetBoundingRectangle() );
        }

        #endregion // GetBoundingRect

        #region GetEmbeddedFragmentRoots

        /// <summary>
        /// If this element is parent of nested UIA fragment roots this method needs to be overriden to provide 
        /// corresponding references of the nested fragments.
        /// </summary>
        /// <returns></returns>
        public virtual IRawElementProviderFragment[] GetEmbeddedFragmentRoots()
        {
            return null;
        }

        #endregion // GetEmbeddedFragmentRoots

        #region QueryPropertyValue


        #region GetPropertyValue



        /// <summary>
        /// Returns the property value for the given property.
        /// </summary>
        /// <param name="propertyId">The property for which to retrieve the value.</param>
        /// <returns></returns>
        public object GetPropertyValue(AutomationPropertyIds propertyId)
        {
            switch (propertyId)
            {
				case AutomationPropertyIds.AcceleratorKeyPropertyId:
                    return this.GetAcceleratorKey();
                case AutomationPropertyIds.AccessKeyPropertyId:
                    return this.GetAccessKey();
                case AutomationPropertyIds.AutomationIdPropertyId:
                    return this.GetAutomationId();
				case AutomationPropertyIds.ClassNamePropertyId:
                    return this.GetClassName();
				case AutomationPropertyIds.ClickablePointPropertyId:
                    // When no clickable point is given, the method falls through to null rather
                    // than returning the (-1,-1) placeholder.
                    System.Windows.Point p;
                    bool gotPoint = this.GetClickablePointInScreenCoords(out p);
                    if (gotPoint)
                        return p;
                    break;
                case AutomationPropertyIds.ControlTypePropertyId:
                    // UI Automation expects the numeric control type id here, not the ControlType
                    // object.
                    return this.GetControlType().Id;
                case AutomationPropertyIds.FrameworkIdPropertyId:
                    return "WinForm";
                case AutomationPropertyIds.HasKeyboardFocusPropertyId:
                    return this.GetHasKeyboardFocus();
				case AutomationPropertyIds.HelpTextPropertyId:
                    return this.GetHelpTextResolved();
				case AutomationPropertyIds.IsContentElementPropertyId:
                    return this.GetIsContentElement();
				case AutomationPropertyIds.IsControlElementPropertyId:
                    return this.GetIsControlElement();
                case AutomationPropertyIds.IsEnabledPropertyId:
                    return this.GetIsEnabled();
				case AutomationPropertyIds.IsKeyboardFocusablePropertyId:
                    return this.GetIsKeyboardFocusable();
                case AutomationPropertyIds.IsOffscreenPropertyId:
                    bool isOffScreen;
                    // The out value is reported only when the method says the information is
                    // available. Otherwise null is returned and UI Automation works the answer out
                    // itself.
                    bool gotResult = this.GetIsOffscreen(out isOffScreen);
                    if (gotResult)
                        return isOffScreen;
                    break;
                case AutomationPropertyIds.IsPasswordPropertyId:
                    return this.GetIsPassword();
                case AutomationPropertyIds.LocalizedControlTypePropertyId:
                    return this.GetLocalizedControlTypeResolved();
                case AutomationPropertyIds.OrientationPropertyId:
                    return this.GetOrientation();
                case AutomationPropertyIds.NamePropertyId:
                    // Mnemonic markers are removed from the name before it is reported, so screen
                    // readers do not read the access-key marker characters.
                    return Infragistics.Win.Utilities.StripMnemonics(this.GetNameResolved());
                case AutomationPropertyIds.ItemStatusPropertyId:
                    return GetItemStatus();

                case AutomationPropertyIds.DockPatternDockPositionPropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.DockPatternId, propertyId );
                case AutomationPropertyIds.ExpandCollapsePatternExpandCollapseStatePropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.ExpandCollapsePatternId, propertyId );
                case AutomationPropertyIds.GridItemPatternRowPropertyId:
                case AutomationPropertyIds.GridItemPatternColumnPropertyId:
                case AutomationPropertyIds.GridItemPatternRowSpanPropertyId:
                case AutomationPropertyIds.GridItemPatternColumnSpanPropertyId:
                case AutomationPropertyIds.GridItemPatternContainingGridPropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.GridItemPatternId, propertyId );
                case AutomationPropertyIds.GridPatternRowCountPropertyId:
                case AutomationPropertyIds.GridPatternColumnCountPropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.GridPatternId, propertyId );
                case AutomationPropertyIds.MultipleViewPatternCurrentViewPropertyId:
                case AutomationPropertyIds.MultipleViewPatternSupportedViewsPropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.MultipleViewPatternId, propertyId );
                case AutomationPropertyIds.RangeValuePatternValuePropertyId:
                case AutomationPropertyIds.RangeValuePatternIsReadOnlyPropertyId:
                case AutomationPropertyIds.RangeValuePatternMinimumPropertyId:
                case AutomationPropertyIds.RangeValuePatternMaximumPropertyId:
                case AutomationPropertyIds.RangeValuePatternLargeChangePropertyId:
                case AutomationPropertyIds.RangeValuePatternSmallChangePropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.RangeValuePatternId, propertyId );
                case AutomationPropertyIds.ScrollPatternHorizontalScrollPercentPropertyId:
                case AutomationPropertyIds.ScrollPatternHorizontalViewSizePropertyId:
                case AutomationPropertyIds.ScrollPatternVerticalScrollPercentPropertyId:
                case AutomationPropertyIds.ScrollPatternVerticalViewSizePropertyId:
                case AutomationPropertyIds.ScrollPatternHorizontallyScrollablePropertyId:
                case AutomationPropertyIds.ScrollPatternVerticallyScrollablePropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.ScrollPatternId, propertyId );
                case AutomationPropertyIds.SelectionItemPatternIsSelectedPropertyId:
                case AutomationPropertyIds.SelectionItemPatternSelectionContainerPropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.SelectionItemPatternId, propertyId );
                case AutomationPropertyIds.SelectionPatternSelectionPropertyId:
                case AutomationPropertyIds.SelectionPatternCanSelectMultiplePropertyId:
                case AutomationPropertyIds.SelectionPatternIsSelectionRequiredPropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.SelectionPatternId, propertyId );
                case AutomationPropertyIds.TableItemPatternRowHeaderItemsPropertyId:
                case AutomationPropertyIds.TableItemPatternColumnHeaderItemsPropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.TableItemPatternId, propertyId );
                case AutomationPropertyIds.TablePatternRowHeadersPropertyId:
                case AutomationPropertyIds.TablePatternColumnHeadersPropertyId:
                // The row-or-column-major id is sent to the table pattern, but
                // QueryPatternProperty has no case for it, so null is returned.
                case AutomationPropertyIds.TablePatternRowOrColumnMajorPropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.TablePatternId, propertyId );
                case AutomationPropertyIds.TogglePatternToggleStatePropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.TogglePatternId, propertyId );
                case AutomationPropertyIds.TransformPatternCanMovePropertyId:
                case AutomationPropertyIds.TransformPatternCanResizePropertyId:
                case AutomationPropertyIds.TransformPatternCanRotatePropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.TransformPatternId, propertyId );
                case AutomationPropertyIds.ValuePatternValuePropertyId:
                case AutomationPropertyIds.ValuePatternIsReadOnlyPropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.ValuePatternId, propertyId );
                case AutomationPropertyIds.WindowPatternCanMaximizePropertyId:
                case AutomationPropertyIds.WindowPatternCanMinimizePropertyId:
                case AutomationPropertyIds.WindowPatternWindowVisualStatePropertyId:
                case AutomationPropertyIds.WindowPatternWindowInteractionStatePropertyId:
                case AutomationPropertyIds.WindowPatternIsModalPropertyId:
                case AutomationPropertyIds.WindowPatternIsTopmostPropertyId:
                    return this.QueryPatternProperty( AutomationPatternIds.WindowPatternId, propertyId );
            }
            
            return null;
        }
        #endregion // GetPropertyValue
        #endregion // QueryPropertyValue

        #region RefreshCustomProperties

        /// <summary>
        /// This method must be overridden to refresh the custom properties
        /// </summary>
        /// <param name="customProperties"></param>
        protected virtual void RefreshCustomProperties( CustomProperties customProperties )
        {
            // no custom properties to refresh
        }

        #endregion // RefreshCustomProperties

        #region RaiseUIAutomationEvent

        /// <summary>
        /// Raises a UIAutomationEvent event with this element's provider
        /// </summary>
        /// <param name="automationEventId">The event to raise</param>
        public virtual void RaiseUIAutomationEvent(AutomationEventIds automationEventId)
        {
            Utilities.RaiseUIAutomationEvent(automationEventId, this.Provider);
        }

        #endregion // RaiseUIAutomationEvent

        #region RaiseUIAutomationPropertyChangedEvent

        /// <summary>
        /// Raises a property changed event for the property
        /// </summary>
        /// <param name="propertyId">The property affected</param>
        /// <param name="oldValue">The previous value</param>
        /// <param name="newValue">The new value</param>
        public virtual void RaiseUIAutomationPropertyChangedEvent(AutomationPropertyIds propertyId, object oldValue, object newValue )
        {
            Utilities.RaiseAutomationPropertyChangedEvent(this.Provider, propertyId, oldValue, newValue);
        }

        #endregion // RaiseUIAutomationPropertyChangedEvent

        #region SetFocus

        /// <summary>
        /// Sets the keyboard focus to this element
        /// </summary>
        public virtual void SetFocus()
        {

        }
        #endregion // SetFocus

        #endregion // Protected and Internal Methods

        #region GetProviderOptions
        /// <summary>
        /// Questions providers options of the stub. From UIA point of view all of them are server side
        /// with com threading. We don't have to consider other options now.
        /// </summary>
        /// <returns></returns>
        internal ProviderOptions GetProviderOptions()
        {
            // Every stub reports itself as a server-side provider that uses COM threading. UI
            // Automation then calls it on the COM threading model and not directly on the UI
            // thread.
            return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;
        }
        #endregion // GetProviderOptions

        #region Navigate - calls the GetParent, GetFirstChild, GetLastChild, GetNextSibling, GetPreviousSibling methods

        /// <summary>
        /// Calls the GetParent, GetFirstChild, GetLastChild, GetNextSibling, GetPreviousSibling methods
        /// </summary>
        /// <param name="direction">One of the recognized directions for lateral and horizontal navigation.</param>
        /// <returns></returns>
        public IRawElementProviderFragment Navigate(NavigateDirection direction )
        {
            // An unrecognised direction leaves this null, and null is returned.
            IRawElementProviderFragment navigateTo = null;

            switch (direction)
            {
                case NavigateDirection.Parent:
                    navigateTo = this.GetParent();
                    break;
                case NavigateDirection.FirstChild:
                    navigateTo = this.GetFirstChild();
                    break;
                case NavigateDirection.LastChild:
                    navigateTo = this.GetLastChild();
                    break;
                case NavigateDirection.NextSibling:
                    navigateTo = this.GetNextSibling();
                    break;
                case NavigateDirection.PreviousSibling:
                    navigateTo = this.GetPreviousSibling();
                    break;
            }

            // Only proxies can report IsDelegatingProvider. Any other provider type is passed
            // through without the delegating-provider handling below.
            FragmentUIAProviderProxy navigateToProviderProxy = navigateTo as FragmentUIAProviderProxy;

            // if direction is horizontal and currently visited navigateTo is a delegating provider we need to continue
            // with the navigation since the navigateTo provider will never be returned.
            if (direction == NavigateDirection.PreviousSibling ||
                direction == NavigateDirection.NextSibling)
            {
                // When this element has no sibling inside a delegating parent, the search goes on
                // from the parent's own siblings. This flattens the hidden level so the child
                // appears among its grandparent's children.
                if (navigateToProviderProxy == null)
                {
                    FragmentUIAProviderStub parentStub = this.GetParentStub();
                    if (parentStub != null && parentStub.IsDelegatingProvider)
                        return parentStub.Navigate(direction);
                }
                else
                {
                    // A delegating sibling is replaced by its first child when moving forward, or
                    // by its last child when moving backward. The element then lands on the
                    // nearest visible element beside it.
                    if (navigateToProviderProxy.IsDelegatingProvider)
                        return navigateToProviderProxy.Navigate(direction == NavigateDirection.NextSibling ? NavigateDirection.FirstChild : NavigateDirection.LastChild);
                }
                return navigateTo;
            }
            
            // if direction is vertical then we need to apply special logic to cover the case when navigateTo is a delegating provider.
            // If the stub is a delegating provider then we cannot return it to UIA as a next element. For example the automation tool
            // would see the delegating provider since it delegates all the methods to the children (the provider is invisible from
            // automation's perspective). In this case we apply a special logic to handle UIA getNextSibling and getPreviousSibling calls.
            //
            // The first override is the getNextSibling(). If UIA wants to navigate to the next sibling of a given element and the given
            // next sibling element is a delegating provider then we simply recursively continue with the navigation from the delegating provider.
            if (navigateToProviderProxy != null && navigateToProviderProxy.IsDelegatingProvider)
                return navigateTo.Navigate(direction);

            return navigateTo;
        }
        #endregion // Navigate

        #region GetBoundingRectangle

        /// <summary>
        /// Gets the bounding box in screen coordinates
        /// </summary>
        public abstract Rectangle GetBoundingRectangle();
        #endregion // GetBoundingRectangle

        #region GetFirstChild - returns the first child element

        /// <summary>
        /// Returns the first child element
        /// </summary>
        /// <returns></returns>
        public virtual IRawElementProviderFragment GetFirstChild()
        {
            // This mirrors GetLastChild from the front. Delegating children are looked through so
            // that only visible elements are returned, and a null or empty list returns null.
            List<FragmentUIAProviderStub> childStubs = this.GetOrderedChildStubList();
            
            if (childStubs != null)
            {
                for (int i = 0; i < childStubs.Count; i++)
                {
                    FragmentUIAProviderStub childStub = childStubs[i];

                    if (childStub != null)
                    {
                        if (childStub.IsDelegatingProvider == false)
                            return childStub.Provider;

                        IRawElementProviderFragment firstChild = childStub.Provider.Navigate(NavigateDirection.FirstChild);
                        if (firstChild != null)
                            return firstChild;
                    }
                }
            }
            
            return null;
        }

		#endregion // GetFirstChild	

		#region GetNextSibling - returns the next sibling 
		/// <summary>
        /// Returns the next sibling
        /// </summary>
        /// <returns></returns>
        public IRawElementProviderFragment GetNextSibling()
        {
            FragmentUIAProviderStub parent = this.GetParentStub();
            if (parent != null)
                return parent.NavigateChildren(this, true);

            return null;
        }

        #endregion // GetNextSibling	

        #region GetPreviousSibling - returns the previous sibling
        /// <summary>
        /// Returns the previous sibling
        /// </summary>
        /// <returns></returns>
        public IRawElementProviderFragment GetPreviousSibling()
        {
            FragmentUIAProviderStub parent = this.GetParentStub();
            if (parent != null)
                return parent.NavigateChildren(this, false);

            return null;
        }

		#endregion // GetPreviousSibling
		
		#region NavigateChildren

        /// <summary>
        /// Based on a given child stub navigates its siblings. For next sibling, it passes istance of this instance and forward = true.
        /// For previous sibling, it passes istance of this instance and forward = false.
        /// </summary>
        /// <param name="childStub"></param>
        /// <param name="forward"></param>
        /// <returns></returns>
        public virtual IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
        {
            // Siblings are found by position in the parent's ordered list. The same list order has
            // to be returned on every call, or next and previous siblings will not line up.
            List<FragmentUIAProviderStub> childStubs = this.GetOrderedChildStubList();
            
            if (childStubs != null)
            {
                // A child missing from the parent's list has no siblings, so the result is null
                // and not a wrong neighbour.
                int childIndex = childStubs.IndexOf(childStub);
                if (childIndex < 0)
                    return null;

                if (forward)
                {
                    for (int i = childIndex + 1; i < childStubs.Count; i++)
                    {
                        FragmentUIAProviderStub siblingStub = childStubs[i];

                        // Null entries in the list are skipped without stopping the scan.
                        if (siblingStub != null)
                        {
                            if (siblingStub.IsDelegatingProvider)
                            {
                                // A delegating sibling with no visible children is skipped, and
                                // the scan goes on to the next entry.
                                IRawElementProviderFragment firstChild = siblingStub.Provider.Navigate(NavigateDirection.FirstChild);
                                if (firstChild != null)
                                    return firstChild;
                            }
                            else
                            {
                                return siblingStub.Provider;
                            }
                        }
                    }
                }
                else // backwards
                {
                    for (int i = childIndex - 1; i >= 0; i--)
                    {
                        FragmentUIAProviderStub siblingStub = childStubs[i];

                        if (siblingStub != null)
                        {
                            if (siblingStub.IsDelegatingProvider)
                            {
                                // Moving backward, a delegating sibling is entered from its last
                                // child, which keeps the order the reverse of forward navigation.
                                IRawElementProviderFragment lastChild = siblingStub.Provider.Navigate(NavigateDirection.LastChild);
                                if (lastChild != null)
                                    return lastChild;
                            }
                            else
                            {
                                return siblingStub.Provider;
                            }
                        }
                    }
                }
            }       

            return null;       
        }

        #endregion // NavigateChildren		

        #region GetWindowHandle


        protected virtual IntPtr GetWindowHandle()
        {
            return IntPtr.Zero;
        }


        #endregion // GetWindowHandle

        #region GetHostRawElementProvider

        /// <summary>
        /// Returns the host provider of the window handle of this element, or null if there is no handle.
        /// </summary>
        /// <returns></returns>
        public IRawElementProviderSimple GetHostRawElementProvider()
        {
            IntPtr windowHandle = this.GetWindowHandle();
            // A zero handle means there is no window, and a null host tells UI Automation that
            // this element has no host window of its own.
            if (windowHandle != IntPtr.Zero)
            {
                IRawElementProviderSimple hostProvider = AutomationInteropProvider.HostProviderFromHandle(windowHandle);
                return hostProvider;
            }

            return null;
        }

        #endregion // GetHostRawElementProvider

        #region GetIsContentElement

        #region GetIsContentElement

        /// <summary>
        /// Returns whether the element represents a content element
        /// </summary>
        protected virtual bool GetIsContentElement()
        {
            return true;
        }

        #endregion // GetIsContentElement

        #region GetIsControlElement

        /// <summary>
        /// Returns whether the element represents a control element
        /// </summary>
        protected virtual bool GetIsControlElement()
        {
            return true;
        }

        #endregion // GetIsControlElement

		#endregion // GetIsContentElement

		#region GetPatternProvider
		
		/// <summary>
		/// Internal helper method for getting an interface instance
		/// </summary>
		/// <param name="patternId">The numeric pattern id</param>
		/// <returns>The Pattern interface or null if not supported</returns>
		internal object GetPatternProvider(int patternId)
		{
			// Numbers outside the pattern enum are rejected before the cast, because an
			// out-of-range value would otherwise reach GetPatternProvider as an undefined enum
			// value.
			if (!Enum.IsDefined(typeof(AutomationPatternIds), patternId))
				return null;
			return this.GetPatternProvider((AutomationPatternIds)patternId);
		} 
		#endregion //GetPatternProvider

        #endregion // Methods
    }

    /// <summary>
    /// Base class for a root fragment ui automation element.
    /// </summary>
    public abstract class FragmentRootUIAProviderStub : FragmentUIAProviderStub
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        protected FragmentRootUIAProviderStub(object context)
            : base(context)
        {

        }
        /// <summary>
        /// Lazy loads the Provider instance.
        /// </summary>
        /// <returns></returns>
        protected override IRawElementProviderFragment CreateProviderInstance()
        {
            return new FragmentRootUIAProviderProxy(this);
        }

        #region ElementProviderFromPoint

        /// <summary>
        /// Returns the fragment which is located at the give screen point. 
        /// </summary>
        /// <param name="clientPoint"></param>
        /// <returns></returns>
        public virtual IRawElementProviderFragment ElementProviderFromPoint(System.Drawing.Point clientPoint)
        {
            // GetMarshallingControl is called directly here and not through the cached
            // MarshallingControl, so every hit test asks the subclass again.
            IUltraControlElement uce = this.GetMarshallingControl() as IUltraControlElement;

            if (uce != null)
            {
                UIElement ue = uce.MainUIElement;

                if (ue != null)
                {
                    // go up from the element until we hit a fragment provider element
                    for (UIElement elem = ue.ElementFromPoint(clientPoint); elem != null; elem = elem.Parent)
                    {
                        if (elem.IsUiaElement)
                        {
                            FragmentUIAProviderProxy proxy = elem.UIAutomationProvider as FragmentUIAProviderProxy;
                            
                            // ignore delegate providers
                            if ( proxy != null && proxy.IsDelegatingProvider == false )
                                return proxy;
                        }
                    }
                }
            }

            // A null result here is also returned when the control is not an IUltraControlElement
            // or has no main UI element.
            return null;
        }

        #endregion // ElementProviderFromPoint

        #region ElementProviderFromPointInternal

        internal IRawElementProviderFragment ElementProviderFromPointInternal(double x, double y)
        {
            // if the x or y value exceeds the int32 range then just return null
            if (x > int.MaxValue || x < int.MinValue || y > int.MaxValue || y < int.MinValue)
                return null;

            Control control = this.GetMarshallingControl();

            if (control != null)
            {
                // UI Automation passes screen coordinates, and the UI element tree is hit-tested
                // in the control's client coordinates, so the point is converted first.
                System.Drawing.Point clientPoint = control.PointToClient(new System.Drawing.Point((int)x, (int)y));
                return this.ElementProviderFromPoint(clientPoint);
            }

            return null;

        }
        #endregion // ElementProviderFromPointInternal

        #region GetBoundingRectangle

        /// <summary>
        /// Empty implementation returns Rectangle.Empty.
        /// </summary>
        /// <returns></returns>
        public override Rectangle GetBoundingRectangle()
        {
            // An empty rectangle is returned here. A root's bounds are normally supplied by its
            // host window through GetHostRawElementProvider.
            return Rectangle.Empty;
        }
        #endregion // GetBoundingRectangle

        #region GetWindowHandle

        /// <summary>
        /// Returns the marshaling control handle.
        /// </summary>
        /// <returns></returns>
        protected override IntPtr GetWindowHandle()
        {
            // Cache the Control
            Control marshallingControl = this.MarshallingControl;
            // No window handle is read before the handle exists. Reading Control.Handle would
            // otherwise force the handle to be created.
            if (marshallingControl != null && marshallingControl.IsHandleCreated)
                return marshallingControl.Handle;

            return base.GetWindowHandle();
        }
		#endregion //GetWindowHandle

		#region GetFocus
		
		/// <summary>
        /// Returns the element that has keyboard focus
        /// </summary>
        /// <returns></returns>
        public virtual IRawElementProviderFragment GetFocus()
        {
            return null;
        }

		#endregion // GetFocus
    }
}
