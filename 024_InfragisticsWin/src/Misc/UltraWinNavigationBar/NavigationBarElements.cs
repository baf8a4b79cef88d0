using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
	#region NavigationBarButtonUIElementBase

	/// <summary>
	/// Base of the buttons of the <see cref="UltraNavigationBar"/>: it lays out the button's
	/// content inside its borders, remembers the mouse button last pressed on it and shows its
	/// tool tip when the mouse rests on it.
	/// </summary>
	public abstract class NavigationBarButtonUIElementBase : ButtonUIElementBase
	{
		private MouseButtons lastMouseButtonDown = MouseButtons.None;

		/// <summary>
		/// Initializes the button.
		/// </summary>
		protected NavigationBarButtonUIElementBase(UIElement parentElement) : base(parentElement)
		{
		}

		/// <summary>
		/// The navigation bar the button belongs to.
		/// </summary>
		public UltraNavigationBar NavigationBar
		{
			get { return this.Control as UltraNavigationBar; }
		}

		internal abstract UltraNavigationBarApplicationStylingRole RoleId { get; }

		/// <summary>
		/// The styling role of the button.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;
				UltraNavigationBarRole role = navBar != null ? navBar.ComponentRole as UltraNavigationBarRole : null;
				return role != null ? role.FromRoleId(this.RoleId) : null;
			}
		}

		/// <summary>
		/// The mouse button last pressed on the button.
		/// </summary>
		protected MouseButtons LastMouseButtonDown
		{
			get { return this.lastMouseButtonDown; }
		}

		/// <summary>
		/// Remembers the mouse button.
		/// </summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.lastMouseButtonDown = e.Button;
			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Shows the button's tool tip.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			base.OnMouseHover();
			this.DisplayToolTip();
		}

		/// <summary>
		/// Rebuilds the button's content inside its borders.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;
			this.PositionChildElements(oldElements, this.RectInsideBorders);
		}

		internal virtual void PositionChildElements(UIElementsCollection oldElements, Rectangle rectInsideBorders)
		{
		}

		internal virtual void DisplayToolTip()
		{
		}
	}

	#endregion // NavigationBarButtonUIElementBase

	#region LocationButtonUIElementBase

	/// <summary>
	/// Base of the two buttons of a location in the navigation path: the text button and the
	/// drop down button. A click goes to the navigation bar, which selects or expands the location.
	/// </summary>
	public abstract class LocationButtonUIElementBase : NavigationBarButtonUIElementBase
	{
		/// <summary>
		/// Initializes the button of the location element.
		/// </summary>
		protected LocationButtonUIElementBase(LocationUIElement parentElement) : base(parentElement)
		{
		}

		/// <summary>
		/// The location element the button belongs to.
		/// </summary>
		public LocationUIElement LocationElement
		{
			get { return this.Parent as LocationUIElement; }
		}

		/// <summary>
		/// The location of the button.
		/// </summary>
		public UltraNavigationBarLocation Location
		{
			get
			{
				LocationUIElement element = this.LocationElement;
				return element != null ? element.Location : null;
			}
		}

		internal abstract LocationElementKind ElementKind { get; }

		/// <summary>
		/// The location's state, with this button's hot-tracked and pressed state.
		/// </summary>
		internal LocationUIState State
		{
			get
			{
				UltraNavigationBarLocation location = this.Location;
				LocationUIState state = location != null ? location.State : LocationUIState.Normal;
				UIElementButtonState buttonState = this.ButtonState;
				bool text = this.ElementKind == LocationElementKind.TextButton;

				if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
					state |= LocationUIState.Pressed;
				else if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
					state |= text ? LocationUIState.TextButtonHotTracked : LocationUIState.DropDownButtonHotTracked;

				return state;
			}
		}

		/// <summary>
		/// Takes the appearance the navigation bar resolves for the location's button.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraNavigationBar navBar = this.NavigationBar;
			UltraNavigationBarLocation location = this.Location;
			if (navBar != null && location != null)
				navBar.AppearanceManager.ResolveLocationAppearance(location, this.ElementKind, ref appearance, ref requestedProps, this.State);
		}

		/// <summary>
		/// The location's state changes with the button's, so the location element is redrawn.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			LocationUIElement element = this.LocationElement;
			if (element != null)
			{
				LocationUIElement.hotTrackingButton = (this.ButtonState & UIElementButtonState.MouseOver) != 0 ? this : null;
				element.DirtyChildElements(true);
			}
		}

		/// <summary>
		/// Passes a left click on to the navigation bar.
		/// </summary>
		protected internal override void OnClick()
		{
			base.OnClick();

			UltraNavigationBar navBar = this.NavigationBar;
			if (navBar != null && this.Location != null && this.LastMouseButtonDown == MouseButtons.Left)
				navBar.OnLocationElementClick(this.Location, this.ElementKind, this);
		}

		internal override void DisplayToolTip()
		{
			UltraNavigationBar navBar = this.NavigationBar;
			UltraNavigationBarLocation location = this.Location;
			if (navBar != null && location != null && !string.IsNullOrEmpty(location.ToolTipText))
				navBar.DisplayToolTip(location.ToolTipText, NavigationBarUtilities.CursorLocationWithToolTipOffset);
		}
	}

	#endregion // LocationButtonUIElementBase

	#region LocationTextButtonUIElement

	/// <summary>
	/// The button that shows a location's text in the navigation path; clicking it selects the location.
	/// </summary>
	public class LocationTextButtonUIElement : LocationButtonUIElementBase
	{
		/// <summary>
		/// Initializes the text button of the location element.
		/// </summary>
		public LocationTextButtonUIElement(LocationUIElement parentElement) : base(parentElement)
		{
		}

		internal override LocationElementKind ElementKind
		{
			get { return LocationElementKind.TextButton; }
		}

		internal override UltraNavigationBarApplicationStylingRole RoleId
		{
			get { return UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton; }
		}

		internal override void PositionChildElements(UIElementsCollection oldElements, Rectangle rectInsideBorders)
		{
			UltraNavigationBarLocation location = this.Location;
			if (location == null)
				return;

			TextUIElement text = UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), true) as TextUIElement;
			if (text == null)
				text = new TextUIElement(this, location.DisplayTextResolved);
			else
				text.Text = location.DisplayTextResolved;

			text.Rect = rectInsideBorders;
			this.ChildElements.Add(text);
		}
	}

	#endregion // LocationTextButtonUIElement

	#region LocationDropDownButtonUIElement

	/// <summary>
	/// The arrow button beside a location in the navigation path; clicking it drops the list of
	/// the location's children down.
	/// </summary>
	public class LocationDropDownButtonUIElement : LocationButtonUIElementBase
	{
		/// <summary>
		/// Initializes the drop down button of the location element.
		/// </summary>
		public LocationDropDownButtonUIElement(LocationUIElement parentElement) : base(parentElement)
		{
		}

		internal override LocationElementKind ElementKind
		{
			get { return LocationElementKind.DropDownButton; }
		}

		internal override UltraNavigationBarApplicationStylingRole RoleId
		{
			get { return UltraNavigationBarApplicationStylingRole.NavigationBarLocationDropDownButton; }
		}

		internal override void PositionChildElements(UIElementsCollection oldElements, Rectangle rectInsideBorders)
		{
			UltraNavigationBar navBar = this.NavigationBar;
			UltraNavigationBarLocation location = this.Location;
			if (navBar == null || location == null)
				return;

			ImageName imageName;
			AppearanceData appData = navBar.AppearanceManager.GetLocationDropDownButtonForegroundAppearanceData(location, this.State, out imageName);
			Image image = appData.Image as Image ?? navBar.ImageManager.GetBitmap(imageName);
			if (image == null)
				return;

			Size size = image.Size;
			NavigationBarImageUIElement imageElement = UIElement.ExtractExistingElement(oldElements, typeof(NavigationBarImageUIElement), true) as NavigationBarImageUIElement;
			if (imageElement == null)
				imageElement = new NavigationBarImageUIElement(this, image, size);
			else
				imageElement.Initialize(image, size);

			Rectangle imageRect = new Rectangle(Point.Empty, size);
			NavigationBarUtilities.Draw.AdjustRect(ref imageRect, rectInsideBorders, HAlign.Center, VAlign.Middle);
			imageElement.Rect = imageRect;
			this.ChildElements.Add(imageElement);
		}
	}

	#endregion // LocationDropDownButtonUIElement

	#region LocationUIElement

	/// <summary>
	/// A location in the navigation path: its text button and, when it has children to show, its
	/// drop down button.
	/// </summary>
	public class LocationUIElement : NavigationBarUIElementBase
	{
		/// <summary>
		/// The location button under the mouse, if any.
		/// </summary>
		internal static LocationButtonUIElementBase hotTrackingButton;

		/// <summary>
		/// Initializes the element of the location.
		/// </summary>
		public LocationUIElement(UIElement parentElement, UltraNavigationBarLocation location) : base(parentElement)
		{
			this.Initialize(location);
		}

		/// <summary>
		/// Binds the element to the location.
		/// </summary>
		public void Initialize(UltraNavigationBarLocation location)
		{
			this.PrimaryContext = location;
		}

		/// <summary>
		/// The location the element shows.
		/// </summary>
		public UltraNavigationBarLocation Location
		{
			get { return this.PrimaryContext as UltraNavigationBarLocation; }
		}

		internal override UltraNavigationBarApplicationStylingRole RoleId
		{
			get { return UltraNavigationBarApplicationStylingRole.NavigationBarLocationButton; }
		}

		/// <summary>
		/// HotTracked states of the location while the mouse is over one of its buttons.
		/// </summary>
		internal LocationUIState HotTrackingState
		{
			get
			{
				LocationButtonUIElementBase button = hotTrackingButton;
				if (button == null || button.LocationElement != this)
					return LocationUIState.Normal;

				return button.ElementKind == LocationElementKind.TextButton
					? LocationUIState.TextButtonHotTracked
					: LocationUIState.DropDownButtonHotTracked;
			}
		}

		/// <summary>
		/// Pressed while the mouse is down on one of the location's buttons.
		/// </summary>
		internal LocationUIState PressedState
		{
			get
			{
				for (int i = 0; this.HasChildElements && i < this.ChildElements.Count; i++)
				{
					ButtonUIElementBase button = this.ChildElements[i] as ButtonUIElementBase;
					if (button != null && (button.ButtonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
						return LocationUIState.Pressed;
				}

				return LocationUIState.Normal;
			}
		}

		/// <summary>
		/// The screen point at which the list of the location's children drops down: below the drop down button.
		/// </summary>
		internal Point DropDownLocation
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;
				LocationDropDownButtonUIElement button = this.GetDescendant(typeof(LocationDropDownButtonUIElement)) as LocationDropDownButtonUIElement;
				Rectangle rect = button != null ? button.Rect : this.Rect;
				Point point = new Point(rect.Left, rect.Bottom);
				return navBar != null ? navBar.PointToScreen(point) : point;
			}
		}

		/// <summary>
		/// Places the text button and the drop down button side by side.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraNavigationBarLocation location = this.Location;
			if (location == null)
				return;

			int textButtonWidth, dropDownButtonWidth;
			location.GetButtonSize(out textButtonWidth, out dropDownButtonWidth);

			Rectangle rect = this.Rect;
			if (textButtonWidth > 0)
			{
				LocationTextButtonUIElement textButton = UIElement.ExtractExistingElement(oldElements, typeof(LocationTextButtonUIElement), true) as LocationTextButtonUIElement;
				if (textButton == null)
					textButton = new LocationTextButtonUIElement(this);

				textButton.Rect = new Rectangle(rect.X, rect.Y, textButtonWidth, rect.Height);
				this.ChildElements.Add(textButton);
			}

			if (dropDownButtonWidth > 0)
			{
				LocationDropDownButtonUIElement dropDownButton = UIElement.ExtractExistingElement(oldElements, typeof(LocationDropDownButtonUIElement), true) as LocationDropDownButtonUIElement;
				if (dropDownButton == null)
					dropDownButton = new LocationDropDownButtonUIElement(this);

				dropDownButton.Rect = new Rectangle(rect.X + textButtonWidth, rect.Y, dropDownButtonWidth, rect.Height);
				this.ChildElements.Add(dropDownButton);
			}
		}
	}

	#endregion // LocationUIElement

	#region PreviousLocationsDropDownButtonUIElement

	/// <summary>
	/// The button at the right of the navigation path that drops the previous locations down.
	/// </summary>
	public class PreviousLocationsDropDownButtonUIElement : NavigationBarButtonUIElementBase
	{
		/// <summary>
		/// Initializes the button.
		/// </summary>
		public PreviousLocationsDropDownButtonUIElement(UIElement parentElement) : base(parentElement)
		{
		}

		internal override UltraNavigationBarApplicationStylingRole RoleId
		{
			get { return UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownButton; }
		}

		private NavigationBarButtonUIState State
		{
			get
			{
				UIElementButtonState buttonState = this.ButtonState;
				NavigationBarButtonUIState state = NavigationBarButtonUIState.Normal;
				if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
					state |= NavigationBarButtonUIState.Pressed;
				if ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
					state |= NavigationBarButtonUIState.HotTracked;
				return state;
			}
		}

		/// <summary>
		/// Takes the appearance the navigation bar resolves for the button.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraNavigationBar navBar = this.NavigationBar;
			if (navBar != null)
				navBar.AppearanceManager.ResolvePreviousLocationsDropDownButtonAppearance(ref appearance, ref requestedProps, this.State, (ControlUIState)navBar.State);
		}

		internal override void PositionChildElements(UIElementsCollection oldElements, Rectangle rectInsideBorders)
		{
			UltraNavigationBar navBar = this.NavigationBar;
			if (navBar == null)
				return;

			ImageName imageName;
			AppearanceData appData = navBar.AppearanceManager.GetPreviousLocationsDropDownButtonForegroundAppearanceData(this.State, (ControlUIState)navBar.State, out imageName);
			Image image = appData.Image as Image ?? navBar.ImageManager.GetBitmap(imageName);
			if (image == null)
				return;

			NavigationBarImageUIElement imageElement = UIElement.ExtractExistingElement(oldElements, typeof(NavigationBarImageUIElement), true) as NavigationBarImageUIElement;
			if (imageElement == null)
				imageElement = new NavigationBarImageUIElement(this, image, image.Size);
			else
				imageElement.Initialize(image, image.Size);

			Rectangle imageRect = new Rectangle(Point.Empty, image.Size);
			NavigationBarUtilities.Draw.AdjustRect(ref imageRect, rectInsideBorders, HAlign.Center, VAlign.Middle);
			imageElement.Rect = imageRect;
			this.ChildElements.Add(imageElement);
		}

		/// <summary>
		/// Drops the previous locations down.
		/// </summary>
		protected internal override void OnClick()
		{
			base.OnClick();

			UltraNavigationBar navBar = this.NavigationBar;
			if (navBar != null && this.LastMouseButtonDown == MouseButtons.Left)
				navBar.OnPreviousLocationsDropDownButtonClick();
		}

		internal override void DisplayToolTip()
		{
			UltraNavigationBar navBar = this.NavigationBar;
			if (navBar != null)
				navBar.DisplayPreviousLocationsDropDownButtonToolTip(NavigationBarUtilities.CursorLocationWithToolTipOffset);
		}
	}

	#endregion // PreviousLocationsDropDownButtonUIElement

	#region SelectedLocationImageAreaUIElement

	/// <summary>
	/// The area at the left of the navigation bar that shows the image of the selected location.
	/// </summary>
	public class SelectedLocationImageAreaUIElement : NavigationBarUIElementBase
	{
		/// <summary>
		/// Initializes the area.
		/// </summary>
		public SelectedLocationImageAreaUIElement(UIElement parentElement) : base(parentElement)
		{
		}

		internal override UltraNavigationBarApplicationStylingRole RoleId
		{
			get { return UltraNavigationBarApplicationStylingRole.NavigationBarSelectedLocationImageArea; }
		}

		/// <summary>
		/// Centres the image of the selected location in the area.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraNavigationBar navBar = this.NavigationBar;
			Image image = navBar != null ? navBar.SelectedLocationImage : null;
			if (image == null)
				return;

			Size size = navBar.ImageSizeResolved;
			NavigationBarImageUIElement imageElement = UIElement.ExtractExistingElement(oldElements, typeof(NavigationBarImageUIElement), true) as NavigationBarImageUIElement;
			if (imageElement == null)
				imageElement = new NavigationBarImageUIElement(this, image, size);
			else
				imageElement.Initialize(image, size);

			Rectangle imageRect = new Rectangle(Point.Empty, size);
			NavigationBarUtilities.Draw.AdjustRect(ref imageRect, this.Rect, HAlign.Center, VAlign.Middle);
			imageElement.Rect = imageRect;
			this.ChildElements.Add(imageElement);
		}
	}

	#endregion // SelectedLocationImageAreaUIElement
}
