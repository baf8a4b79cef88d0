#region Using

using System;
using System.Drawing;

using System.Collections.Generic;
using System.Windows.Forms;


using Infragistics.Win;

using Infragistics.Win.Misc.UltraWinNavigationBar;

#endregion // Using

namespace Infragistics.Win.Misc
{
    #region UltraNavigationBarUIElement

    /// <summary>
    /// The element corresponding to the <see cref="UltraNavigationBar"/> control.
    /// </summary>
    /// <remarks>
    /// <para class="body">Use of this element type can be controlled globally via the <see cref="UltraWinNavigationBar.ComponentUIManager"/> if substitution of alternative <see cref="ControlUIRole"/>-derived element classes is desired.</para>
    /// </remarks>
    public class UltraNavigationBarUIElement : ControlUIElementBase
    {
        /// <summary>
        /// Opacities are alpha values from 0 to 255, applied with Color.FromArgb to the border
        /// colors in DrawBorders.
        /// </summary>
        private const int OUTER_BORDER_OPACITY = 96;

        /// <summary>
        /// The middle ring blends two alphas of BorderColor2: this light one is passed as the
        /// second color and the dark one as the main opacity.
        /// </summary>
        private const int MIDDLE_BORDER_OPACITY_LIGHT = 40;
        private const int MIDDLE_BORDER_OPACITY_DARK = 144;

        /// <summary>
        /// The inner lines are nearly opaque so they stand out against the background filled in
        /// DrawBackColor.
        /// </summary>
        private const int INNER_BORDER_OPACITY = 240;

        #region Private Vars

        private UltraNavigationBar navigationBar;
        private bool isMouseOver;

        #endregion // Private Vars

        #region Constructor

        /// <summary>
        /// The control is passed to the base both as the owning control and as the element's
        /// context.
        /// </summary>
        internal UltraNavigationBarUIElement(UltraNavigationBar navigationBar)
            : base(navigationBar, navigationBar)
        {
            this.navigationBar = navigationBar;
        }

        #endregion // Constructor

        #region Protected/Overrides

        #region ClipChildren

        /// <summary>
        /// Returns a flag specifying whether child elements should be clipped to the area that is painted by the element.
        /// </summary>
        protected override bool ClipChildren
        {
            get
            {
                return true;
            }
        }

        #endregion //ClipChildren

        #region UIRole

        /// <summary>
        /// Returns the role associated with the element that determines what appearance-related values are resolved by the element.
        /// </summary>
        /// <value>The <see cref="UIRole"/> instance whose appearance-related values will be resolved by the element.</value>
        /// <remarks>
        /// <para class="body">The instance returned will correspond to the instance of the <see cref="IUIElementController"/> that the concrete instance of the element corresponds to. To override the <i>UIRole</i> for a given element, a new <see cref="ControlUIRole"/> implementation should be defined and be returned from the <see cref="UltraWinNavigationBar.ComponentUIManager"/>.</para>
        /// </remarks>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // Returns null when there is no navigation bar or its ComponentRole is not an
                // UltraNavigationBarRole, so callers must accept a null role.
                Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarRole role = this.navigationBar != null ? this.navigationBar.ComponentRole as Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarRole : null;

                return role == null ? null : role.FromRoleId(UltraNavigationBarApplicationStylingRole.NavigationBarControlArea);
            }
        }

        #endregion //UIRole

        #endregion // Protected/Overrides

        #region Internal

        #region IsHotTracking

        internal bool IsHotTracking
        {
            get
            {
                return isMouseOver;
            }
        }

        #endregion // IsHotTracking

        #region LocationElements

        /// <summary>
        /// Only LocationUIElement children are returned, in ChildElements order. The capacity is
        /// sized from SelectedLocations, because PositionChildElements creates at most one element
        /// per visible selected location.
        /// </summary>
        internal List<LocationUIElement> LocationElements
        {
            get
            {
                UIElementsCollection chilElements = this.ChildElements;
                int cnt = chilElements.Count;
                List<LocationUIElement> list  = new List<LocationUIElement>(navigationBar.SelectedLocations.Count);
                for (int i = 0; i < cnt; i++)
				{
					LocationUIElement locationElem = chilElements[i] as LocationUIElement;
					if (locationElem != null)
					    list.Add(locationElem);
				}
				return list;
            }
        }

        #endregion // LocationElements

        #region AccessibleElements

        /// <summary>
        /// Returns an ordered list of the elements that represent accessible header location uis. This list may not corresond to ChildElements order in some cases.
        /// </summary>
        internal List<UIElement> AccessibleElements
        {
            get
            {
                UIElementsCollection chilElements = this.ChildElements;
                bool editMode = this.navigationBar.IsInEditMode;
                UltraNavigationBarLocation expandedLoaction = this.navigationBar.ExpandedLocation;

                int childCount = chilElements.Count;
                // Each selected location can add two entries, its text button and its drop-down
                // button. In edit mode only the single embeddable editor element is counted.
                int preListCount = editMode ? 1 : this.navigationBar.SelectedLocations.Count * 2; // to account for the images
                preListCount += this.navigationBar.ActionButtons.Count;
                preListCount += this.navigationBar.PreviousLocationsDropDownButtonVisible ? 1 : 0;

                // the location and a child for each selected location
                if (expandedLoaction != null)
                {
                    // When a location's list is dropped down, its list items become accessible
                    // too. Only up to the resolved maximum are counted.
                    int visCount = expandedLoaction.Locations.VisibleCountForDropDownList;
                    int maxItems = expandedLoaction.MaximumDropDownItemsResolved;

                    preListCount += Math.Min(visCount, maxItems); // for the items
                    // One more slot is reserved when there are more visible items than the maximum
                    // allows.
                    preListCount += (visCount > maxItems) ? 1: 0; // for the SCUI
                }

                // The computed count is only an initial capacity. The list still grows if more
                // elements qualify.
                List<UIElement> result = new List<UIElement>(preListCount);

                // The order built here is what accessibility sees. Each location contributes its
                // text button, then its drop-down button, then the expanded list's items right
                // after it. So the result can differ from ChildElements order.
                for (int i = 0; i < childCount; i++)
				{
                    if (editMode && chilElements[i] is EmbeddableUIElementBase)
                    {
                        result.Add(chilElements[i]);
                    }
                    else if (!editMode)
                    {
                        LocationUIElement locElem = chilElements[i] as LocationUIElement;

                        if (null != locElem)
                        {
                            LocationTextButtonUIElement btnElem = locElem.GetDescendant(typeof(LocationTextButtonUIElement)) as LocationTextButtonUIElement;
                            LocationDropDownButtonUIElement ddbtn = locElem.GetDescendant(typeof(LocationDropDownButtonUIElement)) as LocationDropDownButtonUIElement;

                            if (null != btnElem)
                                result.Add(btnElem);

                            if (null != ddbtn)
                                result.Add(ddbtn);

                            // Only the expanded location contributes the drop-down list items. All
                            // other locations stop after their two buttons.
                            if (null == expandedLoaction || expandedLoaction != locElem.Location)
                                continue;

                            // The list control, its element and its accessible elements can each
                            // be absent. Then nothing is added for the expanded location.
                            var list = this.navigationBar.LocationsDropDownListControl;
                            var ue = list != null ? list.UIElement : null;
                            var accItems = ue != null ? ue.AccessibleElements : null;
                            
                            if (null != accItems)
                                result.AddRange(accItems);

                            continue;
                        }
                    }

                    // Both modes reach here for non-location children, so the previous-locations
                    // button and the action buttons are always included.
                    PreviousLocationsDropDownButtonUIElement prvBtn = chilElements[i] as PreviousLocationsDropDownButtonUIElement;
                    if (null != prvBtn)
                        result.Add(prvBtn);

                    ActionButtonUIElement btn = chilElements[i] as ActionButtonUIElement;
                    if (null != btn)
                        result.Add(btn);
				}

                return result;
            }
        }

        #endregion // AccessibleElements

        #endregion // Internal

        #region IBorderUI

        /// <summary>
        /// Returns an enum value which specifies what type of borders are drawn by the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }

        /// <summary>
        /// Get's the rect inside of the element's borders.  (Readonly)
        /// </summary>
        public override Rectangle RectInsideBorders
        {
            get 
            {
                // The content area is the element rect shrunk by the fixed control border margins.
                // DrawBackColor and PositionChildElements both lay out inside it.
                Rectangle borderRect = this.Rect;

                Margins mrg = NavigationBarMetrics.ControlBorders;

                borderRect.X += mrg.Left;
                borderRect.Width -= mrg.Width;
                borderRect.Y  += mrg.Top;
                borderRect.Height -= mrg.Height;

                return borderRect;
            }
        }
        #endregion //IBorderUI

        /// <summary>
        /// Draws the borders of the element.
        /// </summary>
        /// <param name="drawParams">Parameters used for drawing.</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            AppearanceData appearance = drawParams.AppearanceData;
            Graphics graphics = drawParams.Graphics;
            
            Rectangle outerRect = this.Rect;

            // DrawRectangle paints one pixel beyond the given width and height. Shrinking by one
            // keeps the outer ring inside the element.
            outerRect.Width -= 1;
            outerRect.Height -= 1;

            // The three rings are nested one pixel apart: outer, then middle inset by 1, then
            // inner inset by 2.
            Rectangle middleRect = outerRect;
            middleRect.Inflate(-1, -1);

            Rectangle innerRect = middleRect;
            innerRect.Inflate(-1, -1);

            Color outerColor = appearance.BorderColor;
            Color middleColor = appearance.BorderColor2;

            int outerOpacity = OUTER_BORDER_OPACITY;
            int middleOpacity = MIDDLE_BORDER_OPACITY_LIGHT;
            int middleOpacity2 = MIDDLE_BORDER_OPACITY_DARK;

            int innerOpacity = INNER_BORDER_OPACITY;

            // The outer ring is drawn with the outer color at OUTER_BORDER_OPACITY and no second
            // color. The same color is then stroked again one pixel in.
            NavigationBarUtilities.Draw.DrawControlBorders(graphics, outerRect, outerColor, outerOpacity, Color.Empty, 2, true);

            using (Pen p = new Pen(Color.FromArgb(outerOpacity, outerColor)))
                graphics.DrawRectangle(p, middleRect);

            Color middleColor1 = Color.FromArgb(middleOpacity, middleColor);

            // The middle ring uses BorderColor2 at the dark alpha, with the light alpha version as
            // its second color.
            NavigationBarUtilities.Draw.DrawControlBorders(graphics, middleRect, middleColor, middleOpacity2, middleColor1, 2, false);

            using (Pen p = new Pen(Color.FromArgb(innerOpacity, outerColor)))
            {
                // Only vertical inner lines are drawn. They start one pixel below the top and end
                // one pixel above the bottom so they do not overlap the corners of the rings
                // around them.
                Point p1 = new Point(innerRect.Left,  innerRect.Top + 1);
                Point p2 = new Point(innerRect.Left, innerRect.Bottom - 1 );

                graphics.DrawLine(p, p1, p2);
                // Shifting both points by the inner width moves the line from the left edge to the
                // right edge. For example, Left 2 and Width 100 put the second line at x 102.
                p1.Offset(innerRect.Width, 0);
                p2.Offset(innerRect.Width, 0);
                graphics.DrawLine(p, p1, p2);
            }
        }

        /// <summary>
        /// Draws the background of the element.
        /// </summary>
        /// <param name="drawParams">Parameters used for drawing.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            AppearanceData appearance = drawParams.AppearanceData;

			// Expand the border area to draw the border too.
			// 
            Rectangle rect = this.RectInsideBorders;
            // Inflating by one lets the background run under the innermost border pixel, so no
            // unpainted gap shows between the fill and the inner lines.
            rect.Inflate(1, 1);

            DrawUtility.DrawBackColor(this.navigationBar, drawParams.Graphics, ref appearance, rect, drawParams.InvalidRect, this.Enabled);
        }
    
        /// <summary>
        /// Resolves the appearance for the element from the current set of attributes.
        /// </summary>
        /// <param name="appearance">Property bag object in which the resolved properties will be stored.</param>
        /// <param name="requestedProps">Flags that specify which values are being requested for resolution.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.navigationBar.AppearanceManager.ResolveControlAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Children are laid out left to right, and newChildRect shrinks as each one is placed.
            // The order is: selected-location image, then either the editor or the location
            // buttons plus a click area, then the previous-locations button, then the action
            // buttons.
            UIElementsCollection chilElements = this.ChildElements;
    
            // discard the list of visible child elements so it gets rebuilt since we
            // may have changed the location's width.
            //
            this.childElementsCollection = null;

            NavigationBarMetrics metrics = this.navigationBar.Metrics;
            Rectangle insideBorders = this.RectInsideBorders;
            Rectangle newChildRect = insideBorders;

			int previousLocationsDropDownButtonWidth = metrics.PreviousLocationsDropDownButtonWidth;
			int actionButtonAreaWidth = metrics.ActionButtonAreaWidth;

            NavigationBarEditorOwner editorOwner = navigationBar.EditorOwner;
            bool editMode = editorOwner.IsInEditMode;
            UltraNavigationBarLocation selectedLocation = this.navigationBar.SelectedLocation;

            if (this.navigationBar.SelectedLocationImageVisibleResolved)
            {
                // Existing elements are pulled out of the old collection and reused when possible,
                // so their state survives a re-layout. A new element is created only when none is
                // found.
                SelectedLocationImageAreaUIElement elem = UIElement.ExtractExistingElement(chilElements, typeof(SelectedLocationImageAreaUIElement), true) as SelectedLocationImageAreaUIElement;

                if ( null == elem )
                    elem = new SelectedLocationImageAreaUIElement(this);

				Size size = metrics.SelectedLocationImageAreaSize;
				// The image area is never shorter than the content area, but it may be taller if
				// the metrics ask for it.
				size.Height = Math.Max( size.Height, insideBorders.Height );

                Rectangle elemRect = newChildRect;
                elemRect.Size = size;
                elem.Rect = elemRect;

                chilElements.Add(elem);

				newChildRect.X += size.Width;
                newChildRect.Width -= size.Width;
            }

            if (editMode)
            {
                #region Edit Mode

                // The editor takes everything not needed by the right-hand buttons. For example,
                // 300 remaining minus 20 for the previous button and 48 for the action area leaves
                // 232.
                int leftAreaWidthForEditor = newChildRect.Width - (previousLocationsDropDownButtonWidth + actionButtonAreaWidth);

                Size size = new Size(leftAreaWidthForEditor, insideBorders.Height);
               
                Rectangle elemRect = newChildRect;
                elemRect.Size = size;

                EditorWithCombo editor = editorOwner.EditorWithCombo;

                EmbeddableUIElementBase elem = editorOwner.GetEmbeddableElement(selectedLocation);

                elem.Rect = elemRect;

                chilElements.Add(elem);

                newChildRect.X += leftAreaWidthForEditor;
                newChildRect.Width -= leftAreaWidthForEditor;
                #endregion //Edit Mode
            }
            else
            {
                #region Not Edit Mode

                // In browse mode the locations that fit the available width are chosen by the
                // metrics. Locations that are not returned get no element.
                int leftAreaWidthForLocations = metrics.GetWidthAvailableForSelectedLocations(insideBorders.Width);

                int scalingExtent;
                List<UltraNavigationBarLocation> visLocations = metrics.GetVisibleSelectedLocations( leftAreaWidthForLocations, out scalingExtent );

                for (int i = 0; i < visLocations.Count; i++)
                {
                    UltraNavigationBarLocation loc = visLocations[i];
                    Size size = loc.Size;
                    // Location widths come from each location's own Size, but all of them share
                    // the full content height.
                    size.Height = insideBorders.Height;

                    Rectangle elemRect = newChildRect;
                    elemRect.Size = size;

                    // The location is passed as context, so an element is reused only for the same
                    // location. Initialize refreshes it.
                    LocationUIElement elem = UIElement.ExtractExistingElement(chilElements, typeof(LocationUIElement), true, loc) as LocationUIElement;

                    if ( null == elem )
                        elem = new LocationUIElement(this, loc);
                    else
                        elem.Initialize(loc);

                    elem.Rect = elemRect;

                    chilElements.Add(elem);

                    newChildRect.X += size.Width;
                    newChildRect.Width -= size.Width;
                }

                // Add a clickable area after the locations that puts the
                // navigation bar into edit mode.
                //
                NavigationBarEditModeClickAreaUIElement editModeElem = UIElement.ExtractExistingElement(chilElements, typeof(NavigationBarEditModeClickAreaUIElement), true) as NavigationBarEditModeClickAreaUIElement;

                if (null == editModeElem)
                    editModeElem  = new NavigationBarEditModeClickAreaUIElement(this);

                // The click area fills the gap between the last location and the right-hand
                // buttons. This keeps the buttons flush right whatever the width of the locations.
                Rectangle clickableRect = newChildRect;
                clickableRect.Width -= previousLocationsDropDownButtonWidth;
                clickableRect.Width -= actionButtonAreaWidth;

                editModeElem.Rect = clickableRect;

                chilElements.Add(editModeElem);

                newChildRect.X += clickableRect.Width;
                newChildRect.Width -= clickableRect.Width;

                #endregion //Not Edit Mode
            }

            if ( this.navigationBar.PreviousLocationsDropDownButtonVisible )
            {
                // This button is given PreviousLocationsDropDownButtonWidth, the same amount that
                // was held back for it above.
                PreviousLocationsDropDownButtonUIElement elem = UIElement.ExtractExistingElement(chilElements, typeof(PreviousLocationsDropDownButtonUIElement), true) as PreviousLocationsDropDownButtonUIElement;

                if ( null == elem )
                    elem = new PreviousLocationsDropDownButtonUIElement(this);

                Size size = new Size(previousLocationsDropDownButtonWidth, insideBorders.Height);

                Rectangle elemRect = newChildRect;
                elemRect.Size = size;
                elem.Rect = elemRect;

                chilElements.Add(elem);

                newChildRect.X += size.Width;
                newChildRect.Width -= size.Width;
            }

            NavigationBarActionButtonsCollection buttons = this.navigationBar.ActionButtons;
            if (buttons.VisibleCount > 0)
            {
                // Every action button has the same size: the resolved image width plus padding
                // plus button borders. For example, 16 + 4 + 2 gives 22. The height is the full
                // content height.
                Size buttonSize = this.navigationBar.ImageSizeResolved;
                buttonSize.Width += NavigationBarMetrics.ActionButtonImagePadding.Width;
                buttonSize.Width += NavigationBarMetrics.ButtonBorders.Width;
                buttonSize.Height = insideBorders.Height;
                NavigationBarActionButtonsCollection.VisibleActionButtonsCollection visibleButtons = buttons.VisibleMembers;
                for (int i = 0; i < visibleButtons.Count; i++)
                {
                    UltraNavigationBarActionButton button = visibleButtons[i];
                    // Any existing action button element may be reused for any button, because
                    // Initialize rebinds it. Only visible buttons get elements.
                    ActionButtonUIElement elem = UIElement.ExtractExistingElement(chilElements, typeof(ActionButtonUIElement), true) as ActionButtonUIElement;
                    if (null == elem)
                        elem = new ActionButtonUIElement(this, button);
                    else
                        elem.Initialize(button);

                    Rectangle elemRect = newChildRect;
                    elemRect.Size = buttonSize;
                    elem.Rect = elemRect;

                    chilElements.Add(elem);

                    newChildRect.X += buttonSize.Width;
                    newChildRect.Width -= buttonSize.Width;
                }
            }
		}

        #region Base Class Overrides

        #region OnPreMouseDown

        /// <summary>
        /// Called before the MouseDown event is fired.
        /// </summary>
        protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
        {
            UltraNavigationBar navBar = this.navigationBar;

            // Clicking a bar that does not already contain focus tries to take it. Any exception
            // from focusing is ignored, so a click never fails because of focus.
            if (navBar.Enabled && !navBar.ContainsFocus)
            {
                // Try giving the focus to the control too.
                //
                try 
                {
                    // Controls whose type has the same public key go through
                    // Utilities.FocusControl. All others use the standard Control.Focus.
                    if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( navBar.GetType() ) )
                        Utilities.FocusControl( navBar );
                    else
                        navBar.Focus( );
                }
                catch
                {
                }
            }

            // Returning false lets normal mouse-down processing continue after the focus attempt.
            return false;
        }

        #endregion // OnPreMouseDown

        #region PerformKeyAction

        /// <summary>
        /// Executes the specified action.
        /// </summary>
        /// <param name="actionCode">The action to perform.</param>
        /// <param name="shiftKeyDown">Indicates whether the shift key is pressed.</param>
        /// <param name="ctlKeyDown">Indicates whether the control key is down.</param>
        protected override bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
        {
            // Key handling is delegated to the control, which owns the key mappings and the
            // current state.
            return this.navigationBar.PerformKeyAction(actionCode, shiftKeyDown, ctlKeyDown);
        }

        #endregion //PerformKeyAction	
    
        #region KeyActionMappings

        protected override Infragistics.Win.KeyActionMappingsBase KeyActionMappings
        {
            get
            {
                return navigationBar.KeyActionMappings;
            }
        }

        #endregion //KeyActionMappings

        #region CurrentState

        protected override long CurrentState
        {
            // The control's state flags are widened to long, which is the form the key action
            // mappings compare against.
            get { return (long)this.navigationBar.CurrentState; }
        }

        #endregion //CurrentState

        #region OnMouseEnter/Leave

        /// <summary>
        /// Called when the mouse enters the element.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            // The flag is set before invalidating so the repaint sees the new hot-tracking state.
            // Invalidate(true) repaints the children as well.
            isMouseOver = true;
            base.OnMouseEnter();
            this.Invalidate(true);
        }

        /// <summary>
        /// Called when the mouse leaves the element.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            isMouseOver = false;
            base.OnMouseLeave();
            this.Invalidate(true);
        }

        #endregion //OnMouseEnter/Leave

        #endregion //Base Class Overrides

        #region Internal

        /// <summary>
        /// Walks up from the deepest element under the point to the nearest location button
        /// ancestor. Returns null when the point is over no location button.
        /// </summary>
        internal LocationButtonUIElementBase LocationButtonElementFromPoint(Point point)
        {
            UIElement headerElem = this.ElementFromPoint(point);
            LocationButtonUIElementBase retVal = null;

            while (null != headerElem)
            {
                retVal = headerElem as LocationButtonUIElementBase;

                if (null != retVal)
                    break;

                headerElem = headerElem.Parent;
            }

            return retVal;
        }
        #endregion //Internal
    }
    #endregion //UltraNavigationBarUIElement
}
namespace Infragistics.Win.Misc
{
	#region ValidatingEventArgs

	/// <summary>
	/// Returned as part of the <see cref="UltraValidator.Validating"/> event.
	/// </summary>
	/// <seealso cref="UltraValidator"/>
	/// <seealso cref="UltraValidator.Validating"/>
	public class ValidatingEventArgs : EventArgs
	{
		private ValidationTrigger validationTrigger;
		private ValidationSettings validationSettings;
		private object value;
		private object entity;
		private ValidationStatus status;
		private bool isValid = true;

		/// <summary>
		/// Initializes a <see cref="ValidatingEventArgs"/> instance.
		/// </summary>
		public ValidatingEventArgs(object entity, ValidationSettings validationSettings, object value, bool isValid, ValidationTrigger validationTrigger, ValidationStatus status)
		{
			// Settings and entity are required, but the value being validated may be null.
			if (validationSettings == null)
				throw new ArgumentNullException("validationSettings");

			if (entity == null)
				throw new ArgumentNullException("entity");

			this.entity = entity;
			this.validationSettings = validationSettings;
			this.value = value;
			this.isValid = isValid;
			this.validationTrigger = validationTrigger;
			this.status = status;
		}

		internal object Entity
		{
			get { return this.entity; }
		}

		/// <summary>
		/// Returns the control whose <see cref="ValidatingEventArgs.Value"/> is being validated. Null if the successfully resolved <see cref="UltraValidator.GetValidationContext"/> has associated an editor rather than a control.
		/// </summary>
		public System.Windows.Forms.Control Control
		{
			// The entity is either a control or an editor, so at most one of Control and Editor is
			// non-null.
			get { return this.Entity as System.Windows.Forms.Control; }
		}

		/// <summary>
		/// Returns the editor whose <see cref="ValidatingEventArgs.Value"/> is being validated. Null if the successfully resolved <see cref="UltraValidator.GetValidationContext"/> has associated a control rather than an editor.
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.Entity as EmbeddableEditorBase; }
		}

		/// <summary>
		/// Gets or sets whether the <see cref="ValidatingEventArgs.Value"/> is valid. Using this property the value of the value can be validated. Defaults to <b>True</b>.
		/// </summary>
		public bool IsValid
		{
			get { return isValid; }
			set { isValid = value; }
		}

		/// <summary>
		/// Returns the <see cref="ValidationSettings"/> being used to validate the <see cref="ValidatingEventArgs.Value"/>.
		/// </summary>
		public ValidationSettings ValidationSettings
		{
			get { return this.validationSettings; }
		}

		/// <summary>
		/// Returns the <see cref="ValidationTrigger"/> for which this event was raised.
		/// </summary>
		public ValidationTrigger ValidationTrigger
		{
			get { return this.validationTrigger; }
		}	

		/// <summary>
		/// Returns the value being validated by the <see cref="UltraValidator"/>.
		/// </summary>
		public Object Value
		{
			get { return this.value; }
		}

		/// <summary>
		/// Returns the <see cref="ValidationStatus"/> indicating when the event was raised. 
		/// </summary>
		public ValidationStatus Status
		{
			get { return this.status; }
		}
	}

	#endregion // ValidatingEventArgs

	#region ValidationErrorEventArgs

	/// <summary>
	/// Returned as part of the <see cref="UltraValidator.ValidationError"/> event.
	/// </summary>
	/// <seealso cref="Validation"/>
	/// <seealso cref="UltraValidator"/>
	/// <seealso cref="UltraValidator.ValidationError"/>
    public class ValidationErrorEventArgs : EventArgs
    {
        private NotificationSettings notificationSettings;
        private Validation validation;
        private object entity;

		/// <summary>
		/// Initializes a new <see cref="ValidationErrorEventArgs"/> instance.
		/// </summary>
		public ValidationErrorEventArgs(Validation validation, object entity, NotificationSettings notificationSettings)
		{
			if (validation == null)
				throw new ArgumentNullException("validation");

			// The entity may be null. A null entity means the error did not come from validating a
			// single control or editor.
			this.entity = entity;

			this.validation = validation;
			this.notificationSettings = notificationSettings;
		}


		/// <summary>
		/// Initializes a new <see cref="ValidationErrorEventArgs"/> instance.
		/// </summary>
		public ValidationErrorEventArgs(Validation validation) : this(validation, null, null)
		{
		}

		/// <summary>
		/// Returns true if the <see cref="UltraValidator"/> was performing validation on a single control/editor.
		/// </summary>
		public bool IsSingleEntityValidation 
		{ 
			get{ return this.entity != null; }
		}

		/// <summary>
		/// Returns the <see cref="Validation"/> associated with the error message.
		/// </summary>
		public Validation Validation
		{
			get { return this.validation; }
		}

		/// <summary>
		/// Returns the error <see cref="NotificationSettings"/>.
		/// </summary>
		public NotificationSettings NotificationSettings
		{
			// Never returns null. Missing settings are replaced by NotificationSettings.Empty.
			get 
			{
				if (this.notificationSettings == null )
                    return NotificationSettings.Empty;


				return this.notificationSettings;
			}
		}

		internal object Entity
		{
			get { return this.entity; }
		}

		/// <summary>
		/// Returns the control on which validation was performed. Null if the successfully resolved <see cref="UltraValidator.GetValidationContext"/> has associated an editor rather than a control.
		/// </summary>
		public System.Windows.Forms.Control Control
		{
			get { return this.Entity as System.Windows.Forms.Control; }
		}

		/// <summary>
		/// Returns the editor on which validation was performed. Null if the successfully resolved <see cref="UltraValidator.GetValidationContext"/> has associated a control rather than an editor.
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.Entity as EmbeddableEditorBase; }
		}
	}

	#endregion // ValidationErrorEventArgs
}

namespace Infragistics.Win.Misc
{
	#region UltraValidatorEventManager

	public class UltraValidatorEventManager : Shared.EventManagerBase
    {
        #region Constructors

		internal UltraValidatorEventManager( UltraValidator validator )
			: base(3)
        {
			this.validator = validator;
        }
        #endregion //Constructors

		#region Member Variables

		private UltraValidator validator;

		#endregion
        
        #region FireEvent

		/// <summary>
		/// Ids not listed here are ignored. The args are cast with "as", so args of the wrong type
		/// reach the handler as null.
		/// </summary>
		internal void FireEvent(ValidatorEventIds eventId, EventArgs e)
        {
            switch (eventId)
            {
				case ValidatorEventIds.Validating:
					this.validator.OnValidating(e as ValidatingEventArgs);
					break;
		
				case ValidatorEventIds.ValidationError:
					this.validator.OnValidationError(e as ValidationErrorEventArgs);
					break;
            }    

        }
        #endregion //FireEvent	
    
        #region Event List

		internal static readonly object Validating_Event = new object( );
		internal static readonly object ValidationError_Event = new object( );

		#endregion
    }
	#endregion //UltraValidatorEventManager
}
namespace Infragistics.Win.Misc
{
	/// <summary>
	/// MessageBoxIcon type editor.
	/// </summary>
	[System.Security.Permissions.PermissionSet( System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust" )]
	[System.Security.Permissions.PermissionSet( System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust" )]
	public class MessageBoxIconTypeEditor : System.Drawing.Design.UITypeEditor
	{
		private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = null;
		private MessageBoxIconListBox lstValues = null;

		#region GetEditStyle

		/// <summary>
		/// Returns the UITypeEditorEditStyle 'DropDown'.
		/// </summary>
		/// <param name="context">The ITypeDescriptorContext.</param>
		/// <returns></returns>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
		{
			return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
		}

		#endregion // GetEditStyle

		#region EditValue

		/// <summary>
		/// Opens a drop down <see cref="MessageBoxIconListBox"/> for the editing the <see cref="System.Windows.Forms.MessageBoxIcon"/>.
		/// </summary>
		/// <param name="context">The ITypeDescriptorContext.</param>
		/// <param name="provider">The provider.</param>
		/// <param name="value">The current value.</param>
		/// <returns></returns>
		public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			// The editor service must be fetched before the list box is first created, because the
			// list box keeps the service it was constructed with.
			System.Windows.Forms.Design.IWindowsFormsEditorService svc = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService( typeof(System.Windows.Forms.Design.IWindowsFormsEditorService) );

			if ( this.lstValues != null && svc != this.edSvc )
			{
				this.lstValues.Dispose();
				this.lstValues = null;
			}

			this.edSvc = svc;

			System.IFormatProvider formatProvider = value as System.IFormatProvider;
			System.Windows.Forms.ListBox listBox = this.Control;

			listBox.SelectedIndex = -1;
			foreach ( MessageBoxIconWrapper wrapper in listBox.Items )
				if ( value is System.Windows.Forms.MessageBoxIcon && wrapper.value == (System.Windows.Forms.MessageBoxIcon)value )
					listBox.SelectedItem = wrapper;

			// DropDownControl does not return until the drop-down closes. Clicking an item or
			// pressing Return closes it.
			edSvc.DropDownControl( listBox );

			MessageBoxIconWrapper selectedValue = listBox.SelectedItem as MessageBoxIconWrapper;

			// If nothing is selected when the drop-down closes, the original value is kept.
			value = selectedValue != null ? selectedValue.value : value;

			return value;
		}

		#endregion // EditValue

		#region Control

		/// <summary>
		/// The list box is created once and reused by later edits of the same editor instance.
		/// </summary>
		private MessageBoxIconListBox Control
		{
			get
			{
				if ( this.lstValues == null )
				{
					this.lstValues = new MessageBoxIconListBox( this.edSvc );
					this.lstValues.BorderStyle = System.Windows.Forms.BorderStyle.None;
					this.lstValues.Size = new System.Drawing.Size( 200, 100 );
				}

				return this.lstValues;
			}
		}

		#endregion // Control

		#region Internal MessageBoxIconListBox Class

		internal class MessageBoxIconListBox : System.Windows.Forms.ListBox
		{
			private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = null;
			private bool isPopulating;

			public MessageBoxIconListBox( System.Windows.Forms.Design.IWindowsFormsEditorService edSvc )
			{
				this.edSvc = edSvc;

				this.Populate();
			}

			protected override void OnClick( System.EventArgs e )
			{
				base.OnClick( e );

				// Clicks raised while the items are being filled must not close the drop-down.
				if ( this.isPopulating == false )
					this.edSvc.CloseDropDown();
			}

			/// <summary>
			/// Provides accessibility when the <see cref="MessageBoxIconListBox"/> has focus.
			/// </summary>
			/// <param name="e"></param>
			protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs e )
			{
				base.OnKeyDown (e);

				if ( e.KeyCode == System.Windows.Forms.Keys.Return )
					this.edSvc.CloseDropDown();
			}

			/// <summary>
			/// Enum names that share a numeric value are merged into one list item, so each icon
			/// value appears once. Always returns true.
			/// </summary>
			private bool Populate()
			{
				try
				{
					this.isPopulating = true;

					this.Items.Clear();

					System.Type enumType = typeof(System.Windows.Forms.MessageBoxIcon);
					string[] names = Enum.GetNames( enumType );
					System.Collections.Generic.List<MessageBoxIconWrapper> list = new System.Collections.Generic.List<MessageBoxIconWrapper>(5);

					for ( int i = 0, count = names.Length; i < count; i++ )
					{
						string name = names[ i ];

						try
						{
							// A name that fails to parse is skipped, and the rest of the list is
							// still built.
							System.Windows.Forms.MessageBoxIcon enumValue = (System.Windows.Forms.MessageBoxIcon)System.Enum.Parse( enumType, name );

							int value = (int)enumValue;

							MessageBoxIconWrapper currentWrapper = null;

							// This is a linear search for an existing wrapper with the same value.
							// It is cheap because the enum has only a few members.
							for ( int j = 0; j < list.Count; j++ )
							    if ( ((MessageBoxIconWrapper)list[ j ]).value == enumValue )
							    {
								    currentWrapper = list[ j ];
								    break;
							    }

							if ( currentWrapper == null )
							{
								currentWrapper = new MessageBoxIconWrapper( enumValue );

								list.Add( currentWrapper );
							}

							currentWrapper.AppendName( name );
						}
						catch ( System.Exception e )
						{
							continue;
						}
					}

					// Items are added only after all names are merged, so each item's display text
					// is already complete.
					for ( int i = 0; i < list.Count; i++ )
						this.Items.Add( list[ i ] );
				}
				finally
				{
					// The flag is reset even if populating throws, so later clicks still close the
					// drop-down.
					this.isPopulating = false;
				}

				return true;
			}
		}

		#endregion  // MessageBoxIconListBox class

		#region MessageBoxIconWrapper

		internal class MessageBoxIconWrapper
		{
			internal System.Windows.Forms.MessageBoxIcon value;
			private string displayName = string.Empty;

			internal MessageBoxIconWrapper( System.Windows.Forms.MessageBoxIcon value )
			{
				this.value = value;
			}

			internal void AppendName( string name )
			{
				// The first name has no separator. Later names are joined with "/", so names A and
				// B become "A/B".
				string separator = string.IsNullOrEmpty( this.displayName ) ? string.Empty : "/";

				this.displayName = string.Format( "{0}{1}{2}", this.displayName, separator, name );
			}

			/// <summary>
			/// The list box shows this text for the item.
			/// </summary>
			public override string ToString()
			{
				return this.displayName;
			}
		}

		#endregion // MessageBoxIconWrapper
	}
}
