using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing.Imaging;
using Infragistics.Win;

using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Win.Touch;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// An image element that serves as an ExpansionButton
	/// </summary>
	public class ExpansionButtonUIElement : ImageUIElementBase
	{
		/// <summary>
		/// Remembers whether the last press was a left click. Mouse up toggles the group only after
		/// a left press that this element saw, and then clears this field so a stray release does
		/// nothing.
		/// </summary>
		private MouseButtons lastMouseDownButton = MouseButtons.None;

		internal ExpansionButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// The EplorerBar that the element belongs to. May be null.
		/// </summary>		
		public UltraExplorerBar ExplorerBar 
		{
			get 
			{
				// Returns null when there is no group or when the group has no explorer bar, even
				// if the hosting control is an explorer bar.
				if ( null == this.Group || null == this.Group.ExplorerBar )
					return null;

				return this.Control as UltraExplorerBar;
			}
		}		


		/// <summary>
		/// Returns the group the element relates to.
		/// </summary>
		internal UltraExplorerBarGroup Group
		{
			get 
			{
				return (UltraExplorerBarGroup)this.GetContext( typeof( UltraExplorerBarGroup ), true );
			}
		}

		private bool IsMouseOver
		{
			get
			{
				Point pt = Control.MousePosition;
				Control c = this.Control;
				// Hit-tests the current cursor position on each call, so hover state is always
				// live. It is false when the element has no control.
				return c == null ? false : this.DrawingRect.Contains( c.PointToClient( pt ) );
			}
		}

		/// <summary>
		/// Returns the UIElementBorderStyle to use for borders. The default implementation checks the  BorderAppearance to get this value.
		/// This member is for context and should not be set by the user.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{
				// The raised border appears only on hover over an enabled group.
				return this.IsMouseOver && this.Group.EnabledResolved ?
					UIElementBorderStyle.RaisedSoft : 
					UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Draws using the current XP visual style.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called during the drawing cycle, allowing an element the chance to draw itself. This is called only if a
		/// theme is active. Returns true if the element was themed and drawn.</p>
		/// <p class="body">This method will only be called if either the Strict or Loose values are used for the <see cref="UIElement.DrawFilter"/> and <see cref="UIElementDrawParams.Themed"/> is true.</p>
		/// </remarks>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			if ( null == this.ExplorerBar )
				return false;

			// Theming is drawn only in explorer-bar view style; returning false falls back to
			// non-themed drawing.
			if ( false == this.ExplorerBar.IsViewStyleExplorerBar )
				return false;

			ThemedExplorer.ExplorerButtonType type;			
			if ( this.Group.Expanded )
				type = ThemedExplorer.ExplorerButtonType.NormalGroupCollapse;			
			else
				type = ThemedExplorer.ExplorerButtonType.NormalGroupExpand;				

			ThemedExplorer.ExplorerButtonState state;

			if ( this.IsMouseOver && this.Group.EnabledResolved )
				state = ThemedExplorer.ExplorerButtonState.Hot;
			else
				state = ThemedExplorer.ExplorerButtonState.Normal;

			// The button draws at the full element rect, clipped to the element's drawing clip
			// rect.
			return XPThemes.Explorer.DrawButton( type, state, ref drawParams, this.Rect, 
				drawParams.ElementDrawingClipRect );

		}

		/// <summary>
		/// Returns or sets a value that determines whether the element is enabled for user interaction.
		/// </summary>
		public override bool Enabled 
		{
			get 
			{
				// always enabled
				return true;
			}
			set 
			{
				// Setting still reaches the base, but the getter always reports enabled.
				base.Enabled = value;
			}
		}
		


		/// <summary>
		/// Returns the image attribute settings that are used to draw the image associated with this element.
		/// </summary>
		protected internal override ImageAttributes GetImageAttributes( ref UIElementDrawParams drawParams )
		{
			ImageAttributes attr = new ImageAttributes();

			// Colors are replaced through the remap table below instead of a color key.
			attr.ClearColorKey(); 

			// replace gray with transparent
			ColorMap bk = new ColorMap();			
			// The gray background of the button image becomes transparent.
			bk.OldColor = Color.FromArgb(192,192,192);
			bk.NewColor = Color.Transparent;

			// replace black with the fore color of the appearance
			ColorMap fk = new ColorMap();
			fk.OldColor = Color.FromArgb(0,0,0);			

			// A disabled group takes the appearance's disabled fore color for the glyph.
			if ( this.Group.EnabledResolved )
				fk.NewColor = drawParams.AppearanceData.ForeColor;
			else
				fk.NewColor = drawParams.AppearanceData.GetForeColor( false );

			ColorMap [] maps = new ColorMap[]{bk, fk};

			attr.SetRemapTable( maps );

			return attr;
		}


		/// <summary>
		/// The image to draw on this element.
		/// </summary>
		public override Image Image 
		{
			get 
			{
				// The expanded state uses the rotated image, so the same bitmap works for both
				// states.
				if ( this.Group.Expanded )
					return this.ExplorerBar.ExpansionButtonImageRotatedResolved;
				else
					return this.ExplorerBar.ExpansionButtonImageResolved;
			}
			set 
			{                
				// The image is derived from the group's state and cannot be set.
				throw new NotSupportedException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_1" ) );	     
			}
		}

		/// <summary>
		/// Overridden. Called to initialize the appearance before drawing the image
		/// </summary>
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			// nothing to resolve without a group and an explorer bar
			if ( null == this.Group || null == this.ExplorerBar )
				return;

			// always center the image both horz and vert
			appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
			// Clearing the flag marks the alignment as resolved, so the header appearance below
			// cannot override the centering.
			requestedProps &= ~Infragistics.Win.AppearancePropFlags.ImageHAlign;			

			// always center the image both horz and vert
			appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
			requestedProps &= ~Infragistics.Win.AppearancePropFlags.ImageVAlign;
		
			
			// always use the header's appearance
			this.Group.ResolveHeaderAppearance( ref appearance, ref requestedProps, false );			
		}

		
		/// <summary>
		/// Overridden. Called when the mouse is clicked over this element, overriden to not allow clicks.
		/// </summary>
		protected internal override void OnClick() 
		{
			// Clicks are ignored here; toggling is done in OnMouseUp after a left press.
			return;
		}

		/// <summary>
		/// Overridden. Called when double clicked.
		/// </summary>
		/// <param name="adjustableArea">true if the mouse was dbl clicked in an area where an adjacent element can be resized.</param>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			// A double click is ignored so it does not toggle the group a second time.
			return;
		}

		/// <summary>
		/// Called when the mouse is pressed down over the element.
		/// </summary>
		/// <param name="e">Event Args.</param>
		/// <param name="adjustableArea">True if the mouse is located over a part of the element that can be stretched or shrunk.</param>
		/// <param name="captureMouseForElement">An element may set this variable to force the mouse to be captured for that element.</param>
		/// <returns>True to end OnMouseDown processing.</returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if ( MouseButtons.Left == e.Button )
			{
				this.lastMouseDownButton = e.Button;
				// Returning true ends the mouse-down processing here, so a left press does not
				// reach the base handling.
				return true;
			}
			else
				return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Called when the mouse is released from a drag operation (the mouse must be captured). If this element is not part of a capture it will always be null.
		/// </summary>
		/// <param name="e">Event arguments containing the Location and Button.</param>
		/// <returns>False to end OnMouseUp processing..</returns>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{	
			if ( MouseButtons.Left == this.lastMouseDownButton )
			{				
				// Clear the button first, so a later mouse up without a new press cannot toggle
				// the group again.
				this.lastMouseDownButton = MouseButtons.None;

				// toggle the group
				if ( this.ExplorerBar.IsExplorerBarStyle && this.Group.CanBeModified )
				{
					// In design mode the group toggles even when it is disabled.
					if ( this.ExplorerBar.IsDesignMode || this.Group.EnabledResolved )
						this.Group.Expanded = ! this.Group.Expanded;
				}
				// A left release is handled here even when no toggle happens.
				return true;
			}
			else
				return base.OnMouseUp (e);
		}

		/// <summary>
		/// Called when the mouse is moved over the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// dirty child elements
			this.DirtyChildElements();
		}

		/// <summary>
		/// Called when the mouse moves outside the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{	
			this.DirtyChildElements();
		}

        #region UIA Provider

        /// <summary>
        /// Overridden. Creates an IRawElementProviderFragment object.
        /// </summary>
        /// <returns></returns>
        protected override IRawElementProviderFragment CreateUIAutomationProvider()
        {
            // The provider comes from a stub on the group, so the group supplies the automation
            // object.
            return this.Group.GetGroupExpansionButtonUiaProviderStub().Provider;
        }

        /// <summary>
        /// Gets the UI automation provider.
        /// </summary>
        /// <returns>Returns the IRawElementProviderFragment object is UI automation is enabled for this element. </returns>
        public override IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                // Delegates to CreateUIAutomationProvider on every access and keeps no copy here.
                return this.CreateUIAutomationProvider();
            }
        }

        /// <summary>
        /// Returns true.
        /// </summary>
        public override bool IsUiaElement
        {
            get
            {
                return true;
            }
        }
        #endregion

    }

    #region GestureConsumer Class

    /// <summary>
    /// Provides gesture consumer logic for an explorer bar.
    /// </summary>
    internal static class GestureConsumer
    {
        #region ConvertItemsToScrollUnits

        /// <summary>
        /// Converts <b>items</b> to scroll bar logical units. <see cref="Infragistics.Win.Touch.GestureOverridesResult.GestureConvertItemsToScrollUnitsDelegate"/>
        /// </summary>
        /// <param name="containerElement">Element that <b>StartGesture</b> method was called on.</param>
        /// <param name="orientation">The orientation of the scroll bar.</param>
        /// <param name="items">The number of items that need to be converted to logical scroll bar units</param>
        /// <returns>Number of logical units given the number of items to be scrolled</returns>
        public static int ConvertItemsToScrollUnits(UIElement containerElement, Orientation orientation, int items)
        {
			// One item maps to one small change. For example, 3 items with a small change of 10
			// give 30 logical units.
			return items * UltraExplorerBar.SCROLLBAR_SMALL_CHANGE;
        }

        #endregion // ConvertItemsToScrollUnits

        #region ConvertPixelsToScrollUnits

        /// <summary>
        /// Converts <b>pixels</b> to scroll bar logical units. <see cref="Infragistics.Win.Touch.GestureOverridesResult.GestureConvertItemsToScrollUnitsDelegate"/>
        /// </summary>
        /// <param name="containerElement">Element that <b>StartGesture</b> method was called on.</param>
        /// <param name="orientation">The orientation of the scroll bar.</param>
        /// <param name="pixels">The number of pixels that need to be converted to logical scroll bar units</param>
        /// <returns>Number of logical units given the number of pixels to be scrolled</returns>
        public static int ConvertPixelsToScrollUnits(UIElement containerElement, Orientation orientation, int pixels)
        {
            // Pixels map one to one onto scroll units, so the scroll bar's units are treated as
            // pixels.
            return pixels;
        } 
        #endregion // ConvertPixelsToScrollUnits

        #region GetGestureInfo

        /// <summary>
        /// Starts a gesture and returns necessary information about the gesture. See the remarks section of the
        /// <see cref="Infragistics.Win.Touch.GestureOverrides.StartGesture"/> for more information about this method. 
        /// </summary>
        /// <param name="explorerBar">The UltraExplorerBar.</param>
        /// <param name="clientPos">The mouse position value relative to the client coordinates of the owning control and passed to the gesture recognizer.</param>
        /// <returns><see cref="Infragistics.Win.Touch.GestureInfo"/> Instance</returns>
        public static Touch.GestureInfo GetGestureInfo(UltraExplorerBar explorerBar, Point clientPos)
        {
            #region Calculate supported modes and the source element

            UIElement hitTestElem = explorerBar.UIElement;
            UIElement containerElement = null != hitTestElem ? hitTestElem.ElementFromPoint(clientPos) : null;

            // Start from every mode this helper can grant; the loop below can only clear them all,
            // never remove a single one.
            GestureModes supportedModes = GestureModes.Panning | GestureModes.Zooming | GestureModes.PressAndHold | GestureModes.Rotating | GestureModes.TwoFingerTap;
            UIElement source = null;

            // Walk from the hit element up to the root. A null containerElement skips the loop, so
            // a point that hits nothing keeps the full set of modes.
            for (UIElement currElem = containerElement; null != currElem; currElem = currElem.Parent)
            {
                // If at any element up the parent chain, an element says that the gesture cann't start then reset all
                // the modes and break out of the for loop.
                if (!Touch.GestureInfo.CanStartGesture(currElem))
                {
                    supportedModes = GestureModes.None;
                    break;
                }

                // There should never be any gestures on the splitter.
                if (currElem is NavigationSplitterBarUIElement)
                {
                    supportedModes = GestureModes.None;
                    break;
                }
            }

            // The source is always the control's root element, whatever element was hit, so the
            // gesture targets the whole bar.
            source = explorerBar.UIElement;

            #endregion // Calculate supported modes and the source element

            #region Calculate Horizontal and ScrollBarInfo


            Infragistics.Win.UltraWinScrollBar.ScrollBarInfo verticalScrollBarInfo = null;

            verticalScrollBarInfo = explorerBar.ScrollBar;

            // Ignore disabled ones.
            if (null != verticalScrollBarInfo && !verticalScrollBarInfo.EnabledResolved)
                verticalScrollBarInfo = null;

            #endregion // Calculate Horizontal and ScrollBarInfo

            // Only a vertical scroll bar is passed; the horizontal slot is always null. A disabled
            // bar was dropped above, so a disabled scroll bar yields no scrolling info.
            Infragistics.Win.Touch.GestureInfo gi = new Touch.GestureInfo(null, verticalScrollBarInfo, supportedModes, source);

            return gi;
        }

        #endregion // GetGestureInfo

        #region StartDragSelection

        /// <summary>
        /// Starts a drag selection. <see cref="Infragistics.Win.Touch.GestureOverridesResult.GestureStartDragSelectionDelegate"/>
        /// </summary>
        /// <param name="containerElement">Element for which the StartGesture method was called.</param>
        /// <param name="modifierKeys">The <see cref="Keys"/> which are currently pressed.</param>
        /// <param name="initialSelection">Contains the initial selection.</param>
        /// <param name="selectableItemType">The <see cref="SelectableItem"/> that represents the selected items.</param>
        /// <returns></returns>
        public static bool StartDragSelection(UIElement containerElement, Keys modifierKeys, out IEnumerable<Infragistics.Shared.ISelectableItem> initialSelection, out Type selectableItemType)
        {
            // Drag selection is never supported; both outputs are null and the false return tells
            // the engine not to start one.
            initialSelection = null;
            selectableItemType = null;
            return false;
        }

        #endregion // StartDragSelection

        #region SupportsPressAndHold

        /// <summary>
        /// Gets whether the explorer bar supports press and hold mode.
        /// </summary>
        /// <param name="explorerBar">The UltraExplorerBar.</param>
        /// <param name="clientPos">The mouse position value relative to the client coordinates of the owning control and passed to the gesture recognizer.</param>
        /// <returns>Returns true if the explorer bar supports press and hold mode; otherwise returns false.</returns>
        public static bool SupportsPressAndHold(UltraExplorerBar explorerBar, Point clientPos)
        {
            // Press and hold is refused while a group or item is being edited.
            if (explorerBar.IsInEditMode)
                return false;

            return true;
        }

        #endregion // SupportsPressAndHold

        #region GetSupportedPanningActions

        /// <summary>
        /// Gets supported panning actions. <see cref="Infragistics.Win.Touch.GestureOverridesResult.SupportedPanningActionsDelegate"/>
        /// </summary>
        /// <param name="containerElement">Element that <b>StartGesture</b> method was called on.</param>
        /// <param name="clientPos">The mouse position value relative to the client coordinates of the owning control and passed to the gesture recognizer.</param>
        /// <returns>Returns the supported panning actions.</returns>
        public static SupportedPanningActions GetSupportedPanningActions(UIElement containerElement, Point clientPos)
        {
            SupportedPanningActions supportedPanningActions = SupportedPanningActions.None;

            if (null == containerElement)
                return supportedPanningActions;

            UltraExplorerBar explorerBar = containerElement.Control as UltraExplorerBar;
            if (null == explorerBar)
                return supportedPanningActions;

            Infragistics.Win.UltraWinScrollBar.ScrollBarInfo verticalScrollBarInfo = null;

            verticalScrollBarInfo = explorerBar.ScrollBar;

            // Ignore disabled ones.
            if (null != verticalScrollBarInfo && verticalScrollBarInfo.EnabledResolved)
                supportedPanningActions |= SupportedPanningActions.Vertical;

            return supportedPanningActions;
        }

        #endregion // GetSupportedPanningActions

        #region PerformDefaultAction

        /// <summary>
        /// Performs the default action. <see cref="Infragistics.Win.Touch.GestureOverridesResult.GesturePerformDefaultActionDelegate"/>
        /// </summary>
        /// <param name="eventArgs">Event Args</param>
        /// <returns></returns>
        public static bool PerformDefaultAction(Infragistics.Win.Touch.GestureEventArgs eventArgs)
        {
            // Returning false leaves the default action to the gesture engine.
            return false;
        }

        #endregion // PerformDefaultAction

        #region StartGesture

        public static void StartGesture(UltraExplorerBar explorerBar, Infragistics.Win.Touch.Gesture gesture)
        {
            // Leave edit mode before the gesture starts so the pan or zoom does not act on an open
            // editor.
            if (explorerBar.IsInEditMode)
                explorerBar.ExitEditMode();

            // If the currently dropped down control is this explorer bar then don't close the dropdown.
            Control curDropDownCtl = DropDownManager.GetCurrentDropDownControl(explorerBar);

            // Close another control's dropdown. A dropdown owned by this explorer bar is left
            // open.
            if (null != curDropDownCtl && curDropDownCtl != explorerBar)
                DropDownManager.CloseDropDown(explorerBar);
        }

        #endregion // StartGesture

        #region Helper Methods

        internal static UltraExplorerBarEventIds ToExplorerBarEventId(Infragistics.Win.Touch.GestureEventIds gestureEventId)
        {
            // Any gesture event id that no case handles falls back to MouseEnterElement.
            UltraExplorerBarEventIds retVal = UltraExplorerBarEventIds.MouseEnterElement;

            switch (gestureEventId)
            {
                case Touch.GestureEventIds.Query:
                    retVal = UltraExplorerBarEventIds.GestureQueryStatus;
                    break;
                case Touch.GestureEventIds.Starting:
                    retVal = UltraExplorerBarEventIds.GestureStarting;
                    break;
                case Touch.GestureEventIds.Completed:
                    retVal = UltraExplorerBarEventIds.GestureCompleted;
                    break;
                case Touch.GestureEventIds.Pan:
                    retVal = UltraExplorerBarEventIds.PanGesture;
                    break;
                case Touch.GestureEventIds.Zoom:
                    retVal = UltraExplorerBarEventIds.ZoomGesture;
                    break;
                case Touch.GestureEventIds.Rotate:
                    retVal = UltraExplorerBarEventIds.RotateGesture;
                    break;
                case Touch.GestureEventIds.TwoFingerTap:
                    retVal = UltraExplorerBarEventIds.TwoFingerTapGesture;
                    break;
                case Touch.GestureEventIds.PressAndTap:
                    retVal = UltraExplorerBarEventIds.PressAndTapGesture;
                    break;
                case Touch.GestureEventIds.PressAndHold:
                    retVal = UltraExplorerBarEventIds.PressAndHoldGesture;
                    break;
            }

            return retVal;
        }

        internal static Enum ConvertGestureEventId(Enum value, Type destinationType)
        {
            // If the destination type is an enum, see whether the value's name is defined on that enum

            if (null != value && destinationType.IsEnum && Enum.IsDefined(destinationType, value.ToString()))
            {
                string value_str = value.ToString();
                return (Enum)Enum.Parse(destinationType, value_str);
            }

            // The value comes back unchanged when it is null, when the destination is not an enum,
            // or when the name is not defined there. Callers must expect the source enum type back
            // in those cases.
            return value;
        }

        #endregion // Helper Methods
    } 
    #endregion // GestureConsumer Class
}
