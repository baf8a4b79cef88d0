using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using Infragistics.Win;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using System.Windows.Forms;

#region Infragistics Source Cleaner Generated Code
#region UltraNavigationBar

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents a location list item element.
	/// </summary>
	public class LocationListItemUIElement : Infragistics.Win.Misc.NavigationBarUIElementBase, Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity
	{
		private const int OUTER_BORDER_OPACITY = 144;
		private const int INNER_BORDER_OPACITY = 32;

		private LocationListItemUIElement.LocationListItemUIElementAccessibleObject accessibleInstance = null;
		private bool textIsFullyVisible = true;
		private System.Windows.Forms.MouseButtons lastButtonDown = System.Windows.Forms.MouseButtons.None;
		private bool isNonVisibleSelectedLocation;

		/// <summary>
		/// Initializes a new instance of <see cref="LocationListItemUIElement"/>
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="location">The associated location.</param>
		/// <param name="isNonVisibleSelectedLocation">When the returned ui element is shown in <see cref="NavigationBarDropDownControl"/>, it should be
		/// drawn as not selected.</param>
		public LocationListItemUIElement(UIElement parentElement, UltraNavigationBarLocation location, bool isNonVisibleSelectedLocation)
			: base(parentElement)
		{
			this.Initialize(location, isNonVisibleSelectedLocation);
		}

		/// <summary>
		/// Returns the owning <see cref="UltraNavigationBar"/>.
		/// </summary>
		public override UltraNavigationBar NavigationBar
		{
			get
			{
				Infragistics.Win.Misc.UltraWinNavigationBar.UltraLocationsDropDownListControl control = this.Control as Infragistics.Win.Misc.UltraWinNavigationBar.UltraLocationsDropDownListControl;
				if (control == null) return null;
				return control.NavigationBar;
			}
		}

		/// <summary>
		/// Returns the associated location.
		/// </summary>
		public UltraNavigationBarLocation Location
		{
			get { return this.PrimaryContext as UltraNavigationBarLocation; }
		}

		/// <summary>
		/// Returns true if the element is hot tracked.
		/// </summary>
		public bool IsHotTracking
		{
			get { return Infragistics.Win.Misc.UltraWinNavigationBar.LocationExpansionManager.hotTrackingItem == this; }
		}

		/// <summary>
		/// Returns the state of the location.
		/// </summary>
		public LocationUIState State
		{
			get
			{
				LocationUIState state = LocationUIState.Normal;

				UltraNavigationBarLocation location = this.Location;

				if (this.IsHotTracking)
					state |= LocationUIState.ListItemHotTracked;

				// Don't show it as selected if the location is either located in the expanded location whose
				// children are displayed in the drop down control or if it is the currently selected location
				// in the drop down control.
				//
				if (!this.isNonVisibleSelectedLocation && null != location && location.IsSelected)
					state |= LocationUIState.Selected;

				if (null != location && location.IsListItemActive)
					state |= LocationUIState.ListItemActive;

				return state;
			}
		}

		internal override Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole RoleId
		{
			get
			{
				return Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole.NavigationBarLocationListItem;
			}
		}

		/// <summary>
		/// Overridden. Returns true if the focus rect should be shown for the element.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				// The focus rect is drawn only when the bar allows it and the location carries the
				// ListItemActive flag, meaning it was the last list item the user interacted with.
				if (null == navigationBar || !navigationBar.DrawsFocusRectResolved)
					return false;

				// return true if the location is in the state where it has the UI essence of being the last group or area
				// clicked by the user. This status is indicated by the ListItemActive flag.
				//
				LocationUIState state = this.Location.State;
				return (state & LocationUIState.ListItemActive) == LocationUIState.ListItemActive;
			}
		}

		/// <summary>
		/// Called to initialize the element.
		/// </summary>
		/// <param name="location">The associated location.</param>
		/// <param name="isNonVisibleSelectedLocation"></param>
		public void Initialize(UltraNavigationBarLocation location, bool isNonVisibleSelectedLocation)
		{
			this.PrimaryContext = location;

			// Initialize resets the visibility flag so a reused element does not keep the stale
			// tooltip choice from a previous location. The next layout recomputes it.
			this.textIsFullyVisible = true;

			this.isNonVisibleSelectedLocation = isNonVisibleSelectedLocation;
		}

		/// <summary>
		/// Invoked when the cursor enters the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();

			// The previous hot-tracked item is passed as the element being left. The shared static
			// is overwritten inside SetHighlightedLocation, so it must be read here first.
			LocationListItemUIElement.SetHighlightedLocation(this, Infragistics.Win.Misc.UltraWinNavigationBar.LocationExpansionManager.hotTrackingItem);

			this.DirtyChildElements(true);
		}

		/// <summary>
		/// Invoked when the cursor leaves the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();

			UltraNavigationBar navigationBar = this.NavigationBar;
			if (null != navigationBar)
				navigationBar.HideToolTip();

			Infragistics.Win.Misc.UltraWinNavigationBar.UltraLocationsDropDownListControl control = this.Control as Infragistics.Win.Misc.UltraWinNavigationBar.UltraLocationsDropDownListControl;
			Infragistics.Win.Misc.UltraWinNavigationBar.UltraLocationsDropDownListControlUIElement controlElement = null != control ? this.ControlElement as Infragistics.Win.Misc.UltraWinNavigationBar.UltraLocationsDropDownListControlUIElement : null;
			if (null != controlElement)
			{
				// Leaving one item does not mean the cursor has left the list. The item now under
				// the cursor becomes hot-tracked, or null when none is found, so the active
				// location follows the mouse without waiting for that item's own enter.
				System.Drawing.Point pt = control.PointToClient(System.Windows.Forms.Control.MousePosition);
				LocationListItemUIElement hotTrackedElement = controlElement.LocationListItemElementFromPoint(pt);
				LocationListItemUIElement.SetHighlightedLocation(hotTrackedElement, Infragistics.Win.Misc.UltraWinNavigationBar.LocationExpansionManager.hotTrackingItem);
			}

			this.DirtyChildElements(true);
		}


        /// <summary>
		/// Changes the highlight which is on the location
		/// </summary>
		/// <param name="elementBeingEntered">The location being entered.</param>
		/// <param name="elementBeingLeft">The location element being left.</param>
		private static void SetHighlightedLocation(LocationListItemUIElement elementBeingEntered, LocationListItemUIElement elementBeingLeft)
		{
			// save a reference to the current/new hot-tracked ui element
            Infragistics.Win.Misc.UltraWinNavigationBar.LocationExpansionManager.hotTrackingItem = elementBeingEntered;

            // The navigation bar comes from whichever element is non-null. When both are null,
            // only the static is cleared.
            UltraNavigationBar navigationBar = null != elementBeingEntered ? elementBeingEntered.NavigationBar : 
                                               null != elementBeingLeft ? elementBeingLeft.NavigationBar : null;

			if (null != navigationBar)
			{
                UltraNavigationBarLocation locationBeingEntered = null != elementBeingEntered ? elementBeingEntered.GetContext(typeof(UltraNavigationBarLocation)) as UltraNavigationBarLocation : null;
                UltraNavigationBarLocation locationBeingLeft = null != elementBeingLeft ? elementBeingLeft.GetContext(typeof(UltraNavigationBarLocation)) as UltraNavigationBarLocation : null;

                // Only set the active location if the the locations do not match
                if (locationBeingEntered != locationBeingLeft)
                    navigationBar.SetActiveLocationHelper(locationBeingEntered, true, true, LocationElementKind.ListItem, false);
			}
		}

		/// <summary>
		/// Called when appearance data needs to be resolved.
		/// </summary>
		/// <param name="appearance">Appearance data structure.</param>
		/// <param name="requestedProps">Flags indicating which properties to resolve.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.NavigationBar.AppearanceManager.ResolveLocationAppearance(this.Location, LocationElementKind.ListItem, ref appearance, ref requestedProps, this.State);
		}

		/// <summary>
		/// Overridden. Called to position the UI elements for a LocationUIElement.
		/// </summary>
		protected override void PositionChildElements()
		{
			base.ChildElements.DirtyChildPositions();

			UIElementsCollection childElementsColl = this.ChildElements;

			// clear the private member so next time the childelements are accessed, it will access this child elements array
			this.childElementsCollection = null;

			UltraNavigationBar navigationBar = this.NavigationBar;
			NavigationBarMetrics metrics = navigationBar.Metrics;
			UltraNavigationBarLocation location = this.Location;
			Rectangle clientRect = this.RectInsideBorders;
			Size imageSize = navigationBar.ImageSizeResolved;
			Margins textMargins = NavigationBarMetrics.LocationListItemTextPadding;
			Margins imageMargins = NavigationBarMetrics.LocationListItemImagePadding;
			const int textImageGap = 2;

			string text = location.DisplayTextResolved;
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags resolutionFlags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
			this.InitAppearance(ref appData, ref resolutionFlags);

			Image img = appData.GetImage(null);

			Rectangle rect = clientRect;
			Rectangle imageRect = rect;
			imageRect.Width = imageSize.Width + imageMargins.Width;

			if (null != img)
			{
				NavigationBarImageUIElement imageElement = ExtractExistingElement(childElementsColl, typeof(NavigationBarImageUIElement), true) as NavigationBarImageUIElement;
				if (null == imageElement)
					imageElement = new NavigationBarImageUIElement(this, img, imageSize);
				else
					imageElement.Initialize(img, imageSize);

				Rectangle newRect = imageRect;

				newRect.X += imageMargins.Left;
				newRect.Width = imageSize.Width;
				NavigationBarUtilities.Draw.AdjustRect(ref newRect, imageRect, HAlign.Default, appData.ImageVAlign);
				imageElement.Rect = newRect;
				this.ChildElements.Add(imageElement);
			}

			// The text column always starts after the image column and the gap, even when there is
			// no image, so text in every item lines up. For example, an image width of 16 with
			// margins of 4 and a gap of 2 puts the text 22 pixels in.
			rect.X += imageRect.Width + textImageGap;
			rect.Width -= (imageRect.Width + textImageGap);

			Rectangle textRect = rect;

			if (null != text)
			{
				TextUIElement textElement = ExtractExistingElement(childElementsColl, typeof(TextUIElement), true) as TextUIElement;
				if (null == textElement)
					textElement = new TextUIElement(this, text);
				else
					textElement.Text = text;

				Rectangle newRect = textRect;

				newRect.Height = metrics.LocationListItemTextHeight;
				newRect.Height += NavigationBarMetrics.LocationListItemTextPadding.Height;
				newRect.Height = Math.Min(newRect.Height, clientRect.Height);

				int listItemSize;
				location.GetListItemSize(out listItemSize);

				newRect.X += textMargins.Left;
				newRect.Width -= textMargins.Width;

				// The tooltip and hover code read this flag. When the measured list item size is
				// wider than the text column, the text is taken as clipped, and the tooltip shows
				// the full display text instead of the location's ToolTipText.
				this.textIsFullyVisible = listItemSize <= textRect.Width;

				NavigationBarUtilities.Draw.AdjustRect(ref newRect, textRect, HAlign.Default, appData.TextVAlign);

				textElement.Rect = newRect;
				this.ChildElements.Add(textElement);
			}
		}

		/// <summary>
		/// Called when the user clicks on the element.
		/// </summary>
		protected internal override void OnClick()
		{
			base.OnClick();

			// The button is recorded in OnMouseDown because OnClick gets no arguments. Only a
			// left-button click activates the location.
			OnClickHelper(this.lastButtonDown);
		}
		/// <summary>
		/// Called when the user clicks on the element. LocationListItemUIElementAccessibleObject calls this logic.
		/// </summary>
		/// <param name="lastButtonDown"></param>
		internal void OnClickHelper(System.Windows.Forms.MouseButtons lastButtonDown)
		{
			if (System.Windows.Forms.MouseButtons.Left == lastButtonDown)
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				if (null != navigationBar)
					navigationBar.OnLocationElementClick(this.Location, LocationElementKind.ListItem, this);
			}
		}

		/// <summary>
		/// Called when the primary mouse button is pressed over the UI element.
		/// </summary>
		/// <param name="e">Mouse event arguments.</param>
		/// <param name="adjustableArea">Indicates if the cursor is in an area where a drag-resize operation should occur.</param>
		/// <param name="captureMouseForElement">Initially null. A reference to an element can be assigned which should receive subsequent mouse events.</param>
		/// <returns>True if the element consumes the mouse event, false otherwise.</returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.lastButtonDown = e.Button;

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Returns the rectangle of this element inside its border.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				Rectangle rect = this.Rect;

				Margins margins = NavigationBarMetrics.LocationListItemBorders;

				rect.X += margins.Left;
				rect.Width -= margins.Width;
				rect.Y += margins.Top;
				rect.Height -= margins.Height;

				return rect;
			}
		}

		/// <summary>
		/// Called to draw this element's borders.
		/// </summary>
		/// <param name="drawParams">Parameters to be used to draw this element.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			AppearanceData appData = drawParams.AppearanceData;
			Graphics graphics = drawParams.Graphics;

			Color outerBorder = appData.BorderColor;
			Color innerBorder = appData.BorderColor2;

			// if both border colors are transparent, draw nothing
			//
			if (Color.Transparent == outerBorder && Color.Transparent == innerBorder)
				return;

			// Deflate the rect so it borders don't extend outside the ui element rect.
			//
			Rectangle rect = this.Rect;
			// Width and height are reduced by 1 so a 1-pixel border drawn on the right and bottom
			// edges stays inside Rect. The inner border is inset 1 more pixel on every side.
			rect.Width -= 1;
			rect.Height -= 1;

			// compute the bounds to use for the inner border
			//
			Rectangle innerBorderBounds = rect;
			innerBorderBounds.Inflate(-1, -1);

			// compute the border colors
			//
			const int outerBorderOpacity = OUTER_BORDER_OPACITY;
			const int innerBorderOpacity = INNER_BORDER_OPACITY;
			// The alpha values override the alpha of the appearance border colors: the outer
			// border uses 144 and the inner border 32, each out of 255.
			Color outerBorderColor = Color.FromArgb(outerBorderOpacity, outerBorder);
			Color innerBorderColor = Color.FromArgb(innerBorderOpacity, innerBorder);

			// draw the borders
			//
			NavigationBarUtilities.Draw.DrawLocationListItemBorders(graphics, rect, outerBorderColor, true);
			NavigationBarUtilities.Draw.DrawLocationListItemBorders(graphics, innerBorderBounds, innerBorderColor, false);
		}

		/// <summary>
		/// Returns the border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } }

		/// <summary>
		/// Called to draw this element
		/// </summary>
		/// <param name="drawParams">Parameters to be used to draw this element.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// retrieve appearance data
			AppearanceData appearance = drawParams.AppearanceData;
			
			// use the DrawUtility.DrawBackColor helper method to draw the background
			// 
			Rectangle rect = this.RectInsideBorders;
			DrawUtility.DrawBackColor(this.NavigationBar, drawParams.Graphics, ref appearance, rect, drawParams.InvalidRect, this.Enabled);
		}

		

		internal string ToolTipText
		{
			get
			{
				// When the text is fully shown, the tooltip is the location's ToolTipText. When it
				// is clipped, the tooltip is the full display text.
				if (this.textIsFullyVisible)
					return this.Location.ToolTipText;
				else
					return this.Location.DisplayTextResolved;
			}
		}

		/// <summary>
		/// Called when the mouse is hovering over the location ui element.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			base.OnMouseHover();

			Infragistics.Win.Misc.UltraWinNavigationBar.UltraLocationsDropDownListControl control = this.Control as Infragistics.Win.Misc.UltraWinNavigationBar.UltraLocationsDropDownListControl;
			if (null == control)
				return;

			TextUIElement tempTextElement = this.GetDescendant(typeof(TextUIElement)) as TextUIElement;

			// The tooltip is anchored at the text element's screen position. It falls back to the
			// item's own corner when no text element is present.
			Point pt = null != tempTextElement ? tempTextElement.Rect.Location : this.Rect.Location;
			pt = control.PointToScreen(pt);
			
			// retrieve the location whose tooltip is displayed
			//
			UltraNavigationBarLocation location = this.Location;

			location.DisplayToolTip(LocationElementKind.ListItem, this.textIsFullyVisible, pt);
		}

		/// <summary>
		/// Determines if the element should be notified of mouse hovers.
		/// </summary>
		protected override bool WantsMouseHoverNotification { get { return true; } }

		#region IAccessibleEntity Members

		/// <summary>
		/// Returns the associated accessibility instance.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// The accessible object is created once and cached. Role, name and description are
				// captured at creation; the Name and Description overrides still read the live
				// values.
				if ( null == this.accessibleInstance )
				{
					Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity accessibleEntity = this as Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity;
					AccessibleRole accessibleRole = accessibleEntity != null ? accessibleEntity.AccessibleRole : 0;
					String accessibleDisplayName = accessibleEntity != null ? accessibleEntity.DisplayName : string.Empty;
					String accessibleDescription = accessibleEntity != null ? accessibleEntity.Description : string.Empty;
					String accessibleName = accessibleEntity != null ? accessibleEntity.Name : string.Empty;
					this.accessibleInstance = new LocationListItemUIElement.LocationListItemUIElementAccessibleObject(this, accessibleRole, accessibleName, accessibleDescription);
				}
				return this.accessibleInstance.AccessibleObject;
			}
		}

		/// <summary>
		/// Determines if the element should be considered an "accessible" element for accessibility scenarios.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This element always provides an accessibility instance.
		/// </p>
		/// </remarks>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		bool Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Collapsed
		{
			get
			{
				return false;
			}
		}

		bool Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Expanded
		{
			get
			{
				return false;
			}
		}

		bool Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Focused
		{
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				if ( null == navigationBar )
					return false;

				// The item counts as focused only when the bar's accessibility object reports this
				// item's accessible object as focused.
				return navigationBar.NavigationBarAccessibilityObject.GetFocused() == this.AccessibilityInstance;
			}
		}

		bool Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.HotTracked
		{
			get
			{
				return Infragistics.Win.Misc.UltraWinNavigationBar.LocationExpansionManager.hotTrackingItem == this;
			}
		}

		bool Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Pressed
		{
			get
			{
				return false;
			}
		}

		bool Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Visible
		{
			get
			{
				return this.Location.VisibleResolved;
			}
		}

		System.Windows.Forms.AccessibleRole Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.AccessibleRole
		{
			get
			{
				return System.Windows.Forms.AccessibleRole.ListItem;
			}
		}

		string Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.DisplayName
		{
			get
			{
				return SR.GetString( "LocationListItemUIElementAccessibleObject_DisplayName" );
			}
		}

		string Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Name
		{
			get
			{
				return this.Location.DisplayTextResolved;
			}
		}

		string Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.Description
		{
			get
			{
				return this.Location.GetFullPath(FullPathFormat.EditMode);
			}
		}

		string Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.DefaultAction
		{
			get
			{
				return SR.GetString( "NavigationBarButtonElementAccessibleObject_DefaultAction" );
			}
		}

		void Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity.DoDefaultAction()
		{
			// Accessibility default action acts as a left click, so screen readers trigger the
			// same path as the mouse.
			this.OnClickHelper(System.Windows.Forms.MouseButtons.Left);
		}

		#endregion

		#region LocationListItemUIElementAccessibleObject

		internal class LocationListItemUIElementAccessibleObject : UIElementAccessibleObject
		{
			private LocationListItemUIElement listItemElement;

			public LocationListItemUIElementAccessibleObject(LocationListItemUIElement listItemElement, AccessibleRole role, String name, String description)
				: base(listItemElement, role, name, description)
			{
				if ( null == listItemElement )
					throw new ArgumentNullException("listItemElement");

				this.listItemElement = listItemElement;
			}

			#region Overridden Methods

			/// <summary>
			/// Indicates if the object has a child at the specified index.
			/// </summary>
			/// <param name="index">The zero based index to retrieve.</param>
			/// <returns>An Accessible object at the specified index or null if the index is out of range.</returns>
			public override AccessibleObject GetChild(int index)
			{
				return null;
			}

			/// <summary>
			/// Returns the number of child accessibility objects that the associate object has.
			/// </summary>
			/// <returns>The number of child accessibility objects associated with this object, which is always zero.</returns>
			public override int GetChildCount()
			{
				return 0;
			}

			/// <summary>
			/// Retrieves the object that has the keyboard focus.
			/// </summary>
			/// <returns>Null if the element doesn't have focus; otherwise, an accessibility object representing the element.</returns>
			public override AccessibleObject GetFocused()
			{
				// An item that is not focused returns null. The selection follows focus.
				if ( (State & AccessibleStates.Focused) != AccessibleStates.Focused)
					return null;

				return this.AccessibleObject;
			}

			/// <summary>
			/// Retrieves the currently selected object.
			/// </summary>
			/// <returns>The currently selected object on success; otherwise, null.</returns>
			public override AccessibleObject GetSelected()
			{
				return this.GetFocused();
			}

			/// <summary>
			/// Retrieves the object's parent (previously owner) object.
			/// </summary>
			/// <returns>An object that represents the parent (previously owner object.</returns>
			public override AccessibleObject Parent
			{
				get
				{
					UltraNavigationBar navigationBar = this.listItemElement.NavigationBar;
					if ( null == navigationBar )
						return null;

					return navigationBar.AccessibilityObject;
				}
			}

			/// <summary>
			/// Selects or give focus to the object.
			/// </summary>
			/// <param name="flags">AccessibleSelection flags to be applied to the object.</param>
			public override void Select(AccessibleSelection flags)
			{
				UltraNavigationBar navigationBar = this.listItemElement.NavigationBar;
				if ( null == navigationBar )
					return;

				// Only the exact TakeFocus or TakeSelection values move focus. Combined flags are
				// ignored.
				if ( flags == AccessibleSelection.TakeFocus || flags == AccessibleSelection.TakeSelection )
				{
					navigationBar.NavigationBarAccessibilityObject.SetFocused(this.AccessibleObject);
				}
			}

			/// <summary>
			/// Retrieves the current state of the object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					UltraNavigationBar navigationBar = this.listItemElement.NavigationBar;
					if ( null == navigationBar )
						return state;

					state |= AccessibleStates.Focusable;
					state |= AccessibleStates.Selectable;

					// Treat the instance as if it implements IAccessibleEntity. If it does, then we'll end
					// up calling that object's implementation of these properties so that the UI element 
					// itself doesn't have to have accessibility knowledge.
					Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity isAccessible = this.listItemElement;

					// This controls whether or not the object can accept focus.
					if ( !this.listItemElement.Enabled )
						state |= AccessibleStates.Unavailable;

					if ( !isAccessible.Visible )
						state |= AccessibleStates.Invisible;

					if ( isAccessible.Focused )
					{
						state |= AccessibleStates.Focused;
						state |= AccessibleStates.Selected;
					}

					if ( isAccessible.Expanded )
						state |= AccessibleStates.Expanded;

					if ( isAccessible.Collapsed )
						state |= AccessibleStates.Collapsed;

					if ( isAccessible.Pressed )
						state |= AccessibleStates.Pressed;

					if ( isAccessible.HotTracked )
						state |= AccessibleStates.HotTracked;
					
					// If the size of the element is greater than the size of its visible area, then it is offscreen.
					Rectangle rect = this.listItemElement.Rect;
					Rectangle clipRect = this.listItemElement.ClipRect;

					// The item is reported offscreen when its clip rect is smaller than its rect
					// in either dimension, which means partly clipped by the list.
					if ( rect.Size.Width > clipRect.Size.Width || rect.Size.Height > clipRect.Size.Height )
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}

			/// <summary>
			/// Retrieves the specified Accessibility object.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			/// <returns>An AccessibleObject or null.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				UltraNavigationBar navigationBar = this.listItemElement.NavigationBar;
				Infragistics.Win.Misc.UltraWinNavigationBar.UltraLocationsDropDownListControl dropDownList = navigationBar != null ? listItemElement.Control as Infragistics.Win.Misc.UltraWinNavigationBar.UltraLocationsDropDownListControl : null;
				Infragistics.Win.Misc.UltraWinNavigationBar.UltraLocationsDropDownListControlUIElement controlElement = dropDownList != null ? dropDownList.UIElement : null;
				if ( null == controlElement )
					return null;

				ScrollBarUIElement scrollBarElement = null;

				scrollBarElement = controlElement.GetDescendant(typeof(ScrollBarUIElement)) as ScrollBarUIElement;

				switch (navdir)
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:

						bool hasVerticalScrollBar = scrollBarElement != null;
						bool previousFlag = (navdir == AccessibleNavigation.Previous || navdir == AccessibleNavigation.Up);

						UltraNavigationBarLocation expandedLocation = navigationBar.ExpandedLocation;
						List<UltraNavigationBarLocation> visibleMembers = expandedLocation != null ? expandedLocation.Locations.VisibleMembers.VisibleMembersForDropDownList : null;
						UltraNavigationBarLocation currentLocation = visibleMembers != null ? listItemElement.Location : null;
						int currentLocationIndex = currentLocation != null ? visibleMembers.IndexOf(currentLocation) : -1;
						if (currentLocationIndex >= 0 && visibleMembers != null)
						{
							int nextLocationIndex = currentLocationIndex;

							// Moving previous or up from the first item collapses the drop-down
							// and moves to the expanded location's drop-down button. Without that
							// button, it wraps to the last item.
							if (previousFlag && currentLocationIndex == 0)
							{
								if (expandedLocation != null)
								{
									// go to the group location
									//
									LocationUIElement expandedLocationElement = expandedLocation.UIElement;
									LocationDropDownButtonUIElement locationDropDownButtonElem = expandedLocationElement != null ? expandedLocationElement.GetDescendant(typeof(LocationDropDownButtonUIElement)) as LocationDropDownButtonUIElement : null;
									if (locationDropDownButtonElem != null)
									{
										navigationBar.ExpansionManager.Collapse();
										return locationDropDownButtonElem.AccessibilityInstance;
									}
									else
										nextLocationIndex = visibleMembers.Count - 1;
								}
							}
							else if (!previousFlag && currentLocationIndex == visibleMembers.Count - 1)
							{
								nextLocationIndex = 0;
							}
							else
								nextLocationIndex = previousFlag ? currentLocationIndex - 1 : currentLocationIndex + 1;

							// Make sure the index is valid
							//
							nextLocationIndex = Math.Max(0, nextLocationIndex);
							nextLocationIndex = Math.Min(nextLocationIndex, visibleMembers.Count - 1);

							UltraNavigationBarLocation locationItem = visibleMembers[nextLocationIndex];
							LocationListItemUIElement locationElement = controlElement.GetDescendant(typeof(Infragistics.Win.Misc.LocationListItemUIElement), locationItem) as Infragistics.Win.Misc.LocationListItemUIElement;

							// In case we are dealing with an out of view element we need to 
							// call BringIntoView.  No need to recursively call this method again
							// otherwise we could end up in an infinite loop.
							//
							if (locationElement == null)
							{
								// An item scrolled out of view has no element. It is brought into
								// view once and looked up again, and if it is still missing, null
								// is returned rather than retrying.
								dropDownList.BringIntoView(locationItem);
								locationElement = controlElement.GetDescendant(typeof(Infragistics.Win.Misc.LocationListItemUIElement), locationItem) as Infragistics.Win.Misc.LocationListItemUIElement;
							}

							if (locationElement == null)
								return null;

							return locationElement.AccessibilityInstance;
						}

						break;

					// Right moves to the list's vertical scroll bar when there is one. Otherwise
					// the base navigation is used.
					case AccessibleNavigation.Right:

						if (null != scrollBarElement)
							return scrollBarElement.AccessibilityInstance;

						break;
				}

				return base.Navigate(navdir);
			}

			/// <summary>
			/// Gets a description of the object's default action.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity accessibleEntity = this.listItemElement;
					return accessibleEntity.DefaultAction;
				}
			}

			/// <summary>
			/// Performs the object's default action.
			/// </summary>
			public override void DoDefaultAction()
			{
				Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity accessibleEntity = this.listItemElement;
				accessibleEntity.DoDefaultAction();
			}

			/// <summary>
			/// Returns the object's name.
			/// </summary>
			public override string Name
			{
				get
				{
					Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity accessibleEntity = this.listItemElement;
					if ( null == accessibleEntity )
						return base.Name;

					return accessibleEntity.Name;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Gets a description of the object's visual appearance to the user.
			/// </summary>
			public override string Description
			{
				get
				{
					Infragistics.Win.Misc.UltraWinNavigationBar.IAccessibleEntity accessibleEntity = this.listItemElement;
					if ( null == accessibleEntity )
						return base.Description;
					
					return accessibleEntity.Description;
				}
			}

			/// <summary>
			/// Returns the control associated with this AccessibilityObject and passed down to the underlying Win32 object
			/// for marshaling on its thread (for thread safety purposes).
			/// </summary>
			/// <returns>A Control containing this AccessibilityObject.</returns>
			protected override Control GetMarshallingControl()
			{
				return this.listItemElement.NavigationBar;
			}
			#endregion
		}

		#endregion // LocationListItemUIElementAccessibleObject
	}
}

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// UI element which displays the edit mode 'clickable panel' at the bottom of the NavigationBar.
	/// </summary>
	public class NavigationBarEditModeClickAreaUIElement : NavigationBarBorderedAreaUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="NavigationBarEditModeClickAreaUIElement"/>
		/// </summary>
		public NavigationBarEditModeClickAreaUIElement(UltraNavigationBarUIElement parentElement) : base(parentElement)
		{
		}

		/// <summary>
		/// Called when the user clicks on the element.
		/// </summary>
		protected internal override void OnClick()
		{
			base.OnClick();

			UltraNavigationBar navigationBar = this.NavigationBar;
			if (null != navigationBar)
				navigationBar.OnEditModeClickAreaClick();
		}


		internal override Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole RoleId
		{
			get
			{
				return Infragistics.Win.Misc.UltraWinNavigationBar.UltraNavigationBarApplicationStylingRole.NavigationBarEditModeClickArea;
			}
		}
	}

}

#endregion UltraNavigationBar

#region UltraExpandableGroupBox

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Control collection to restrict the contents to the <see cref="UltraExpandableGroupBoxPanel"/>
	/// </summary>
	public class ExpandableGroupBoxControlCollection : System.Windows.Forms.Control.ControlCollection
	{
		private UltraExpandableGroupBox owner;

		/// <summary>
		/// Initializes a new <see cref="ExpandableGroupBoxControlCollection"/>
		/// </summary>
		/// <param name="owner">The owning control</param>
		public ExpandableGroupBoxControlCollection( UltraExpandableGroupBox owner ) 
			: base( owner )
		{
			this.owner = owner;
		}

		/// <summary>
		/// Adds a control
		/// </summary>
		/// <param name="ctrl"></param>
		public override void Add( System.Windows.Forms.Control ctrl )
		{
			// The collection holds at most one control, the group box panel. Any second Add
			// throws.
			if ( this.Count >= 1 )
				throw new ArgumentException( SR.GetString( "LE_UltraExpandableGroupBox_0", "ctrl") );

			base.Add( ctrl );
		}

		/// <summary>
		/// Remove a control
		/// </summary>
		/// <param name="ctrl"></param>
		public override void Remove( System.Windows.Forms.Control ctrl )
		{
			// Removing the panel throws only at run time, while neither the owner nor the panel is
			// disposed or disposing. Disposal and the designer may still remove it, and other
			// controls are never blocked.
			if ( ! this.owner.IsDisposed && 
				! this.owner.Disposing
				&& ! ctrl.IsDisposed &&
				! ctrl.Disposing
				&& ctrl is UltraExpandableGroupBoxPanel
				&& false == this.owner.IsInDesignMode )
				throw new ArgumentException( SR.GetString( "LE_UltraExpandableGroupBox_1", "ctrl") );

			base.Remove( ctrl );
		}
	}
}

#endregion UltraExpandableGroupBox

#region UltraExpandableGroupBox

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// UIElement for the background of the content area. For the most part it's there to draw the background
	/// and to also let us draw the rounded corners.
	/// </summary>
    public class GroupBoxContentAreaBackgroundUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="GroupBoxContentAreaBackgroundUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		public GroupBoxContentAreaBackgroundUIElement( GroupBoxContentAreaUIElement parent )
			: base( parent )
		{
		}
		#endregion // Constructor

		#region Base Overrides

		/// <summary>
		/// Overridden. Invalidates the element.
		/// </summary>
		public override void Invalidate()
		{
			base.Invalidate();

			// Also invalidate the panel (which contains both our content area and the child
			// controls).
			// 
			UltraExpandableGroupBox egb = this.GroupBox as UltraExpandableGroupBox;
			// The panel holds both the content area and the child controls, so it is repainted as
			// well. Plain group boxes skip this step.
			if ( null != egb )
				egb.Panel.Invalidate( );
		}

		/// <summary>
		/// Overridden. Indicates the region of the element. If the element is has rounded corners, we
		/// can then exclude those areas from the region.
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				// Only a rounded border style excludes the corners from the region; otherwise
				// the base element's region, which can be null, is returned.
				// 
				if ( null == this.GroupBox || GroupBoxBorderStyle.Rounded != this.GroupBox.BorderStyleResolved )
					return base.Region;

				using ( System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath( ) )
				{
					// The corner triangles are cut from the element rect. The top corners are 2
					// pixels deep, and the bottom corners 3 pixels wide and 3 high. For a rect 100
					// wide from X=0, the top right triangle runs from X=97 to 100 along the top
					// edge.
					int left = this.Rect.X;
					int right = this.Rect.Right;
					int top = this.Rect.Y;
					int bottom = this.Rect.Bottom;

					Point p1, p2, p3;

					p1 = new Point( left + 2, top );
					p2 = p1; p2.Offset( -2, 0 );
					p3 = p2; p3.Offset( 0, 2 );
					path.AddPolygon( new Point[] { p1, p2, p3 } );

					p1 = new Point( right - 3, top );
					p2 = p1; p2.Offset( 3, 0 );
					p3 = p2; p3.Offset( 0, 2 );
					path.AddPolygon( new Point[] { p1, p2, p3 } );

					p1 = new Point( left + 3, bottom );
					p2 = p1; p2.Offset( -3, 0 );
					p3 = p2; p3.Offset( 0, -3 );
					path.AddPolygon( new Point[] { p1, p2, p3 } );

					p1 = new Point( right - 3, bottom );
					p2 = p1; p2.Offset( 3, 0 );
					p3 = p2; p3.Offset( 0, -3 );
					path.AddPolygon( new Point[] { p1, p2, p3 } );
					
					// The corners are excluded from the base region. When the style is not
					// rounded, the base region is returned as is, without exclusion.
					Region region = base.Region;
					region.Exclude( path );
					return region;
				}
			}
		}

		/// <summary>
		/// Overriden. Called when appearance data needs to be resolved.
		/// </summary>
		/// <param name="appearance">Appearance data structure.</param>
		/// <param name="requestedProps">Flags indicating which properties to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.GroupBox.ResolveContentAreaAppearance( ref appearance, ref requestedProps );
		}

		// Clip the background's drawing area so that we are not drawing outside the bounds of the
		// parent element which can cause artifacts when the appearance specifies a gradient
		// fill or an image which is twice larger or a background image etc...
		// 
		/// <summary>
		/// Overriden. Indicates whether the drawing of the element should be cliped by its clipRect.
		/// </summary>
		protected override bool ClipSelf { get { return true; } }

		#endregion // Base Overrides

		#region Properties

		internal GroupBoxContentAreaUIElement ContentArea
		{
			get
			{
				return this.Parent as GroupBoxContentAreaUIElement;
			}
		}

		internal UltraGroupBox GroupBox
		{
			get
			{
				// This throws when the parent is not a content area element. The Region getter's
				// null check covers only a null GroupBox result.
				return (this.Parent as GroupBoxContentAreaUIElement).GroupBox;
			}
		}

		#endregion // Properties
	}
}
#endregion UltraExpandableGroupBox
#endregion Infragistics Source Cleaner Generated Code
