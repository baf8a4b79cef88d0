#region Using directives

using System;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
    #region GridHeaderEmbeddableEditorOwnerInfoBase Class

    /// <summary>
    /// <see cref="EmbeddableEditorOwnerBase"/> implementation for grid headers.
    /// </summary>
    internal class GridHeaderEmbeddableEditorOwnerInfoBase : EmbeddableEditorOwnerBase
    {
        #region Private Members

        /// <summary>
        /// Set once by the constructor. Every grid lookup in this owner goes through this layout.
        /// </summary>
        private UltraGridLayout layout;

        #endregion Private Members

        #region Constructors

        #region Constructor

        /// <summary>
        /// A null layout is accepted here. GetGrid tolerates it, but Grid, Layout and the edit-mode
        /// methods then dereference null.
        /// </summary>
        internal GridHeaderEmbeddableEditorOwnerInfoBase(UltraGridLayout layout)
        {
            this.layout = layout;
        }

        #endregion Constructor

        #endregion Constructors

        #region Overrides

        #region Props

        #region Grid

        internal UltraGridBase Grid
        {
            get { return this.layout.Grid; }
        }

        #endregion Grid

        #region Layout

        internal UltraGridLayout Layout
        {
            get { return this.layout; }
        }

        #endregion Layout

        #endregion Props

        #region GetGrid

        /// <summary>
        /// Null-tolerant form of the Grid property. It returns null instead of throwing when no
        /// layout was supplied.
        /// </summary>
        private UltraGridBase GetGrid()
        {
            if (null != this.layout)
                return this.layout.Grid;

            return null;
        }

        #endregion GetGrid

        #region GetHeader

        /// <summary>
        /// Accepts either the header itself or any context that wraps a header element. Returns
        /// null when neither applies, and callers such as GetEditor and GetValue do not check for
        /// that.
        /// </summary>
        private static HeaderBase GetHeader(object ownerContext)
        {
            if (ownerContext is HeaderBase)
                return ownerContext as HeaderBase;

            HeaderUIElementBase headerUIElement = GetWrappedHeaderElement(ownerContext);
            return null != headerUIElement ? headerUIElement.GetContext(typeof(HeaderBase)) as HeaderBase : null;
        }

        #endregion GetHeader

        #region GetWrappedHeaderElement

        /// <summary>
        /// A context that is already a HeaderUIElementBase is used directly. Anything else is
        /// unwrapped by the grid owner's helper, and the result is kept only if it is a header
        /// element.
        /// </summary>
        internal static HeaderUIElementBase GetWrappedHeaderElement(object ownerContext)
        {
            UIElement wrappedElement = ownerContext as HeaderUIElementBase;
            if (null == wrappedElement)
                wrappedElement = GridEmbeddableEditorOwnerInfoBase.GetWrappedElement(ownerContext);

            return wrappedElement as HeaderUIElementBase;
        }

        #endregion GetWrappedHeaderElement

        #region GetRowScrollRegion

        internal static RowScrollRegion GetRowScrollRegion(object ownerContext)
        {
            RowColRegionIntersectionUIElement rcrIntersectionElem = InternalGetRCRIntersectionElemHelper(ownerContext);
            if (rcrIntersectionElem != null)
                return rcrIntersectionElem.RowScrollRegion;

            return null;
        }

        #endregion //GetRowScrollRegion

        #region GetColScrollRegion

        internal static ColScrollRegion GetColScrollRegion(object ownerContext)
        {
            RowColRegionIntersectionUIElement rcrIntersectionElem = InternalGetRCRIntersectionElemHelper(ownerContext);
            if (rcrIntersectionElem != null)
                return rcrIntersectionElem.ColScrollRegion;

            return null;
        }

        #endregion //GetColScrollRegion

        #region InternalGetRCRIntersectionElemHelper

        /// <summary>
        /// Finds the row/column scroll region intersection that contains the wrapped element.
        /// Returns null when there is no wrapped element or the header sits outside any
        /// intersection.
        /// </summary>
        private static RowColRegionIntersectionUIElement InternalGetRCRIntersectionElemHelper(object ownerContext)
        {
            UIElement wrappedElement = GridEmbeddableEditorOwnerInfoBase.GetWrappedElement(ownerContext);
            if (wrappedElement == null)
                return null;

            return wrappedElement.GetAncestor(typeof(RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;
        }

        #endregion //InternalGetRCRIntersectionElemHelper

        #region DesignMode

        /// <summary>
        /// Gets a value indicating whether this object is being run in DesignMode.
        /// </summary>
        public override bool DesignMode
        {
            get
            {
                // GetGrid returns null without a layout, so this getter throws in that case rather
                // than reporting false.
                UltraGridBase grid = this.GetGrid();

                return grid.DesignMode;
            }
        }

        #endregion DesignMode

        #region EnterEditModeOnClick

        /// <summary>
        /// Returns whether EnterEditMode should be called when the editor element is clicked on.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns>True if EnterEditMode should be called. Otherwise focus will be moved to the control returned from GetControl.</returns>
        /// <seealso cref="EnterEditMode"/>
        /// <seealso cref="EmbeddableEditorOwnerBase.GetControl"/>
        public override bool EnterEditModeOnClick(object ownerContext)
        {
            // Clicking the header editor never enters edit mode directly. Editing starts only
            // through OnEditorBeforeEnterEditMode.
            return false;
        }

        #endregion EnterEditModeOnClick

        #region	GetControl

        /// <summary>
        /// Returns the control to which the editor content will have focus when in edit mode.
        /// </summary>
        /// <param name="ownerContext">Information about the context in which the editor is requesting the control.</param>
        /// <returns>The <see cref="Control"/> associated with the editor.</returns>
        public override System.Windows.Forms.Control GetControl(object ownerContext)
        {
            // Every header editor shares the grid's single editor container control as its focus
            // target.
            return this.Grid.EditorContainerControl;
        }

        #endregion	// GetControl

        #region GetEditor

        /// <summary>
        /// Resolves the editor.
        /// </summary>
        /// <param name="ownerContext">Information about the context in which the editor is requesting the editor.</param>
        /// <returns>The resolved <see cref="EmbeddableEditorBase"/></returns>
        public override EmbeddableEditorBase GetEditor(object ownerContext)
        {
            HeaderBase header = GetHeader(ownerContext);

            // The editor comes from the header's resolved setting, so changing that setting
            // changes which editor GetEditorElement searches for.
            return header.EditorResolved;
        }

        #endregion // GetEditor

        #region GetEditorElement

        /// <summary>
        /// Returns the element being wrapped.  In most cases it should return the element of the type returned by the associated editor's GetEmbeddableElementType method.
        /// </summary>
        /// <param name="ownerContext">Information about the context in which the editor is requesting the element being wrapped.</param>
        /// <returns>The UIElement being wrapped.</returns>
        public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
        {
            HeaderUIElementBase headerElement = GetWrappedHeaderElement(ownerContext);
            if (null == headerElement)
                return null;

            // The descendant is located by the element type that the resolved editor creates. If
            // the header's editor changes, an element of the old type will not be found.
            Type elementType = this.GetEditor(ownerContext).GetEmbeddableElementType();

            return headerElement.GetDescendant(elementType) as EmbeddableUIElementBase;
        }

        #endregion // GetEditorElement

        #region GetImageList

        /// <summary>
        /// Returns image list to use when resolving ImageHAlign and ImageVAlign from UIElement appearance.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns>An instance of an ImageList. Null is valid.</returns>
        public override System.Windows.Forms.ImageList GetImageList(object ownerContext)
        {
            UltraGridBase grid = this.Grid;
            // Without a grid, the base owner's image list is used, so the resolution of
            // ImageHAlign and ImageVAlign still has a source.
            if (null == grid)
                return base.GetImageList(ownerContext);

            return grid.ImageList;
        }

        #endregion GetImageList

        #region GetValue

        /// <summary>
        /// Returns the value being edited by the editor.
        /// </summary>
        /// <param name="ownerContext">Information about the context in which the editor is requesting the value.</param>
        /// <returns>The value being edited.</returns>
        public override object GetValue(object ownerContext)
        {
            HeaderBase header = GetHeader(ownerContext) as HeaderBase;

            // The caption is the value being edited, so committing the editor writes back to the
            // header text.
            return header.Caption;
        }

        #endregion	// GetValue

        #region IsEnabled

        /// <summary>
        /// Indicates whether the editor is enabled either as determined by its context or its parent.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns>True if the element associated with the context is enabled</returns>
        public override bool IsEnabled(object ownerContext)
        {
            UIElement gridHeaderElement = GridEmbeddableEditorOwnerInfoBase.GetWrappedElement(ownerContext);
            // A context with no wrapped element counts as disabled rather than throwing.
            return null != gridHeaderElement && gridHeaderElement.Enabled;
        }

        #endregion	// IsEnabled

        #region IsKeyMapped

        /// <summary>
        /// Indicates whether the editor associated with the owner requires the specified key or whether the key is mapped to something else.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> If this method is stepping into a nested or child editor this method should return true if the key is required by either the editor or the child editor.</p>
        /// </remarks>
        /// <param name="keyData"></param>
        /// <param name="element"></param>
        public override bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element)
        {
            // the Tab key is always treated as mapped
            if (keyData == Keys.Tab)
                return true;
            
            return base.IsKeyMapped(keyData, element);
        }

        #endregion  // IsKeyMapped

        #region IsMultiLine

        /// <summary>
        /// Indicates whether the editor should be capable of displaying multiple lines of text.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns>True if the editor is capable of displaying multiple lines of text.</returns>
        public override bool IsMultiLine(object ownerContext)
        {
            // Always multi-line, so captions containing line breaks can be edited as they appear.
            return true;
        }

        #endregion IsMultiLine

        #region AlwaysRaiseEditorButtonEvents
        /// <summary>
        /// Returns a value indicating if the control should always raise its button events, even if the button is not visible.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns>True if the control should always raise Button Click and MouseDown events. Otherwise false.</returns>
        public override bool AlwaysRaiseEditorButtonEvents(object ownerContext)
        {
            // Button events are raised even when the editor's buttons are hidden, so the header
            // still receives them.
            return true;
        }
        #endregion //AlwaysRaiseEditorButtonEvents

        #region OnEditorDoubleClick

        /// <summary>
        /// Called when the associated element is double clicked.
        /// </summary>
        /// <param name="embeddableElem">The element associated with the context on which the double click occurred.</param>
        /// <param name="e">Additional data associated with the event.</param>
        public override void OnEditorDoubleClick(EmbeddableUIElementBase embeddableElem, EmbeddableClickEventArgs e)
        {
            // Double-clicks are forwarded to the enclosing HeaderUIElement, so header double-click
            // handling keeps working over the editor. Elements outside a header are ignored.
            HeaderUIElement headerElement = embeddableElem != null ? embeddableElem.GetAncestor(typeof(HeaderUIElement)) as HeaderUIElement : null;
            if (headerElement != null)            
                headerElement.OnEmbeddableElementDoubleClick(this, e);
        }

        #endregion //OnEditorDoubleClick

        #region OnEditorMouseDown

        /// <summary>
        /// Called when the mouse is pressed on an editor button.
        /// </summary>
        /// <param name="embeddableElem">The element that the owner is acting as an embeddable owner for.</param>
        /// <param name="e">Additional data associated with the event.</param>
        public override void OnEditorMouseDown(EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e)
        {
            // parent element is a HeaderUIElement
            HeaderUIElement headerElement = embeddableElem != null ? embeddableElem.GetAncestor(typeof(HeaderUIElement)) as HeaderUIElement : null;

            // When this is true, the header handles the mouse down as a normal header click, for
            // example sorting or dragging, instead of the editor handling it.
            bool notifyParent = false;

            if (headerElement != null)
            {
                // A header that cannot edit, or a point with an immediate mouse action, gives the
                // click to the header.
                if (headerElement.Header.CanEnterEditMode == false || embeddableElem.HasImmediateMouseActionAtPoint(e.MouseArgs.Location))
                    notifyParent = true;
            }

            switch (e.ElementType)
            {
                //
                // User clicks on the embeddable element.
                // The header element gets the mouse down when the header
                // can't enter edit mode or the point has an immediate mouse action.
                //
                case EmbeddableClickEventArgs.EmbeddableElementType.Text:

                    if (notifyParent)
                        goto default;

                    else
                    {
                        // Set before the base call so that the parent header is still notified of
                        // a click the editor handles.
                        e.NotifyParentElement = true;
                        base.OnEditorMouseDown(embeddableElem, e);
                    }
                    break;
                // User clicks in a button
                case EmbeddableClickEventArgs.EmbeddableElementType.NoEmbeddableUIElement:
                case EmbeddableClickEventArgs.EmbeddableElementType.Button:
                // Button clicks, clicks outside any embeddable element, and editor clicks
                // redirected by goto all reach the header here.
                default:
                    if (headerElement != null)
                        headerElement.OnEmbeddableElementMouseDown(this, e);
                    break;
            }
        }

        #endregion OnEditorMouseDown

        #region OnEditorBeforeEnterEditMode

        /// <summary>
        /// Called before the editor enters edit mode.
        /// </summary>
        /// <param name="editor">The editor that will enter edit mode.</param>
        /// <param name="embeddableElement">The editor element being wrapped.</param>
        /// <returns>True to allow entering edit mode, false to prevent it.</returns>
        protected internal override bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, EmbeddableUIElementBase embeddableElement)
        {
            // These checks throw instead of returning false. An element wired to the wrong header,
            // editor or owner is treated as a programming error, not a cancel.
            HeaderUIElementBase headerElement = embeddableElement.GetAncestor(typeof(HeaderUIElementBase)) as HeaderUIElementBase;
            if (headerElement == null)
                throw new InvalidOperationException("Embeddable element is not inside a HeaderUIElementBase.");

            HeaderBase header = headerElement.GetContext(typeof(HeaderBase)) as HeaderBase;
            if (header == null)
                throw new InvalidOperationException("Failed to get a HeaderBase from the editor element.");

            if (editor != embeddableElement.Editor)
                throw new InvalidOperationException("Embeddable element's Editor does not match the editor parameter of OnEditorBeforeEnterEditMode.");

            if (this != embeddableElement.Owner)
                throw new InvalidOperationException("Embeddable element's Owner does not match the owner OnEditorBeforeEnterEditMode method is called on.");

            // Header editing needs the full UltraGrid. Other UltraGridBase controls are rejected.
            UltraGrid grid = this.GetGrid() as UltraGrid;
            if (grid == null)
                throw new NotSupportedException(SR.GetString("LE_V2_NotSupportedException_309"));

            if (grid.DesignMode)
                return false;

            bool isCancelable;

            // A true result means the clearing of the selection was cancelled, and that also
            // cancels entry into edit mode.
            bool cancel = grid.ClearAllSelected();
            if (cancel)
                return false;

            if (!header.CanEnterEditMode)
                return false;

            RowScrollRegion desiredRSR = GetRowScrollRegion(embeddableElement.OwnerContext);
            ColScrollRegion desiredCSR = GetColScrollRegion(embeddableElement.OwnerContext);

            // Making the header's scroll regions active can be refused or redirected by the grid,
            // so the check that follows compares the result.
            grid.ActiveRowScrollRegion = desiredRSR;
            grid.ActiveColScrollRegion = desiredCSR;

            if (grid.ActiveRowScrollRegion != desiredRSR || grid.ActiveColScrollRegion != desiredCSR)
                return false;

            // The resolved editor may have changed while the selection was cleared or the regions
            // were activated, so it is checked again.
            if (header.EditorResolved != editor)
                return false;

            // exit edit mode since there may be another cell already in edit 
            isCancelable = this.Layout.ExitEditModeHelper(true, true);
            if (!isCancelable)
                return false;

            // Hooked only after every cancel point above has passed, so the layout never stays
            // attached to an editor that did not enter edit mode.
            this.Layout.HookIntoHeaderEditor(editor);

            return true;
        }
        #endregion	// OnEditorBeforeEnterEditMode

        #region ResolveAppearance

        /// <summary>
        /// Gets the resolved appearance based on the specified context, appearance propflags bitmask, and area within the embeddable editor.
        /// </summary>
        /// <param name="ownerContext">Information about the context in which the editor is requesting the appearance.</param>
        /// <param name="appearance">Reference to an <see cref="AppearanceData"/> from the editor owner. Initialized when this method is called and resolved to the context in which the owner is being used.</param>
        /// <param name="requestedProps">Specifies the members of the appearance that the caller is interested in.</param>
        /// <param name="area">Specifies whether the appearance being resolved is for the <see cref="EmbeddableEditorArea.Content">content area</see> or for the <see cref="EmbeddableEditorArea.Border"/>.</param>
        /// <param name="hotTracking">Indicates whether Hot Tracking will be used to determine the appearance.</param>
        /// <param name="customArea">Identifies the specific custom area in which the UIElement will draw.</param>
        /// <returns>True if the method resolved properly.</returns>
        public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
        {
            // The public entry point always resolves with isProxyResolution set to false.
            return this.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, false);
        }

        internal bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, bool isProxyResolution)
        {
            // The content and border areas take the header element's own appearance. Other areas
            // fall through to the base resolution.
            if (area == EmbeddableEditorArea.Content || area == EmbeddableEditorArea.Border)
            {
                HeaderUIElement headerUIElement = GridEmbeddableEditorOwnerInfoBase.GetWrappedElement(ownerContext) as HeaderUIElement;

				if (headerUIElement != null)
				{
					headerUIElement.InternalInitAppearance(ref appearance, ref requestedProps);

					// while the header is not in edit mode, the default cursor shows up
					bool doOverride = (AppearancePropFlags.Cursor == (requestedProps & AppearancePropFlags.Cursor));

					if (doOverride)
						if (!headerUIElement.Header.IsInEditMode)
						{
							// Until the header is in edit mode, the default arrow replaces the
							// editor's text cursor. Clearing the flag stops any later step from
							// overriding it.
							appearance.Cursor = Cursors.Default;
							requestedProps &= ~AppearancePropFlags.Cursor;
						}
                }

                // Returns true even when no header element was found, which leaves the appearance
                // unresolved for these areas.
                return true; 
            }

            return base.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);
        }
        #endregion ResolveAppearance

        #endregion Overrides
    }

    #endregion GridHeaderEmbeddableEditorOwnerInfoBase Class
}
