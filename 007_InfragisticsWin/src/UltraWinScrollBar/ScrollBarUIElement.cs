using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// UIElement for the scroll bar.
	/// </summary>
	public class ScrollBarUIElement : UIElement
	{
		#region CONSTANTS

		internal static readonly Color White240 = Color.FromArgb(240, 240, 240);
		internal static readonly Color White218 = Color.FromArgb(218, 218, 218);
		internal static readonly Color White205 = Color.FromArgb(205, 205, 205);
		internal static readonly Color White96 = Color.FromArgb(96, 96, 96);
		internal static readonly Color White166 = Color.FromArgb(166, 166, 166);
		internal static readonly Color White85 = Color.FromArgb(85, 85, 85);
		#endregion //CONSTANTS

		#region Member Variables

		private ScrollTrackUIElement scrollTrackElement = null;
		private UIElementEventHandler uielementHandler = null;
		private ScrollBarInfo scrollInfo;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private AccessibleObject accessibleObject;
		private ScrollBarStyleInfo styleInfo;
		private bool isMouseOverElement;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance of ScrollBarUIElement.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="scrollInfo">The ScrollBarInfo to be represent by this element.</param>
		public ScrollBarUIElement(UIElement parent, ScrollBarInfo scrollInfo)
			: base(parent)
		{
			if (scrollInfo == null)
				throw new ArgumentNullException();

			this.Reset(scrollInfo);
		}

		#endregion Constructor

		#region Properties

		internal ScrollBarInfo ScrollInfo
		{
			get { return this.scrollInfo; }
		}

		internal ScrollBarLook ScrollLook
		{
			get
			{
				if (this.scrollInfo != null)
					return this.scrollInfo.ScrollBarLook;

				return null;
			}
		}

		/// <summary>
		/// Returns the orientation of the scrollbar.
		/// </summary>
		public Orientation Orientation
		{
			get 
			{ 
				ScrollBarInfo info = this.ScrollInfo;
				if (info == null)
					return Orientation.Horizontal;

				return info.Orientation;
			}
		}


		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChange);

				return this.subObjectPropChangeHandler;
			}
		}

		internal ScrollBarStyleInfo StyleInfo
		{
			get
			{
				if (this.styleInfo == null)
					this.styleInfo = new ScrollBarStyleInfo(this);

				return this.styleInfo;
			}
		}

		internal bool IsMouseOverElement
		{
			get { return this.isMouseOverElement; }
		}

		#endregion Properties

		#region Base Overrides

		#region OnDispose

		/// <summary>
		/// Disposes of the element.
		/// </summary>
		protected override void OnDispose()
		{
			this.Reset(null);
			base.OnDispose ();
		}

		#endregion //OnDispose

		#region PositionChildElements

		/// <summary>
		/// Lays out the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// grab the current collection of child elements and empty the ChildElements
			// collection. The UnhookRemainingElements method does not call DirtyChildElements
			// because this will cause infinite loops. instead it just clears the private
			// member variable contaiing the child elements collection. We are explicitly
			// doing that here to ensure that the child elements collection is always cleared up
			// before we return.
			UIElementsCollection oldElements = this.ChildElements;
			// The field is cleared so that ChildElements below starts as a fresh, empty
			// collection, while oldElements keeps the previous children for reuse.
			this.childElementsCollection = null;

			// If a scroll bar element is accidentally reused, it can exception out in some obscure
			// way. Added Disposed check.
			//
			if ( this.Disposed || null == this.scrollInfo || null == this.ScrollLook )
				return;

			// get the inside rectangle of this element.
			Rectangle clientRect = this.RectInsideBorders;

			// This has to run before the arrow style and button sizes are read, since they are
			// resolved from the scroll info.
			this.scrollInfo.ScrollBarResized();

			// see what our button arrow setting is
			ScrollBarArrowStyle arrowStyle = this.StyleInfo.ScrollBarArrowStyleResolved;

			// as long as the arrow style is not set to none create the scroll arrow elements and the track element
			// otherwise simply create the track element since we need to fill something in the client area of the
			// scroll bar
			if ( arrowStyle != ScrollBarArrowStyle.None )
			{
				// since there could be up to 4 button UIElements (and 4 min max button elements) divide the Client Width or Height
				// by 4 to determine how much space each button should take up
				// if we adjust the OneAtEachEnd style to have each UIElement actually represent 2 buttons instead of 1
				// this will allow us to reduce buttonAreaWidth or Height by a factor of two in this calculation
				// and give the trackbar more space
				// Decided to take this option
				Size btnSize = new Size(this.styleInfo.HorizontalScrollBarArrowWidthResolved, this.styleInfo.VerticalScrollBarArrowHeightResolved);

				// BothAtEachEnd gives four arrow slots and every other style gives two; min/max
				// buttons double the count. For example, BothAtEachEnd with min/max gives 8.
				int divisor;
				// WHen there are only 2 buttons, we create an encompasing button
				if (arrowStyle == ScrollBarArrowStyle.BothAtEachEnd)
					divisor = 4;
				else
					divisor = 2;

				// now adjust the divisor if min/max buttons are displayed
				bool displayMinMax = this.StyleInfo.ShowMinMaxButtonsResolved;
				if (displayMinMax)
					divisor *= 2;

				// Along the scroll axis the button length comes from the style setting, and across
				// it the button fills the client rectangle.
				if (this.ScrollInfo.Orientation == Orientation.Horizontal)
				{
					btnSize.Height = clientRect.Height;
					int buttonAreaWidth = btnSize.Width * divisor;
					// When the buttons do not fit, each one shrinks to an equal share. For
					// example, a width of 50 with a divisor of 4 gives 12 pixels per button, and
					// the 2 pixels left over go to the track.
					if (buttonAreaWidth > clientRect.Width)
					{
						// If the button are taking up a lot of space and theur presense is needed for 
						// tracking and the width needed is only within the divisor of the width the ScrollBar,
						// then adjust the divisor to 1/2 of the previous value
						if (displayMinMax && ((buttonAreaWidth - clientRect.Width) < (divisor / 2)))
						{
							// The min/max buttons are dropped only when the overflow is smaller
							// than half the divisor. Any other overflow keeps them and shrinks
							// every button instead.
							displayMinMax = false;
							divisor /= 2;
							buttonAreaWidth /= 2;
						}

						// Integer division, so a client width smaller than the divisor gives
						// zero-width buttons.
						btnSize.Width = clientRect.Width / divisor;
					}
					
					//For vertical scrollbars
				}
				else
				{
					btnSize.Width = clientRect.Width;
					int buttonAreaHeight = btnSize.Height * divisor;
					// This is the same overflow rule as the horizontal branch, applied to the
					// height.
					if (buttonAreaHeight > clientRect.Height)
					{
						// If the button are taking up a lot of space and theur presense is needed for 
						// tracking and the width needed is only within the divisor of the Height the ScrollBar,
						// then adjust the divisor to 1/2 of the previous value
						if (displayMinMax && ((buttonAreaHeight - clientRect.Height) < (divisor / 2)))
						{
							displayMinMax = false;
							divisor /= 2;
							buttonAreaHeight /= 2;
						}

						btnSize.Height = clientRect.Height / divisor;
					}
				}

				// Each helper cuts its buttons out of clientRect, so after this switch clientRect
				// holds only the space left for the track.
				switch (arrowStyle)
				{
					case ScrollBarArrowStyle.BothAtEachEnd:
						this.AddButtonsTopLeft(true, ref clientRect, btnSize, oldElements, displayMinMax);
						this.AddButtonsBottomRight(true, ref clientRect, btnSize, oldElements, displayMinMax);
						break;
					case ScrollBarArrowStyle.BothAtLeftTop:
						this.AddButtonsTopLeft(true, ref clientRect, btnSize, oldElements, displayMinMax);
						break;
					case ScrollBarArrowStyle.BothAtRightBottom:
						this.AddButtonsBottomRight(true, ref clientRect, btnSize, oldElements, displayMinMax);
						break;
					case ScrollBarArrowStyle.OneAtEachEnd:
						this.AddButtonsTopLeft(false, ref clientRect, btnSize, oldElements, displayMinMax);
						this.AddButtonsBottomRight(false, ref clientRect, btnSize, oldElements, displayMinMax);
						break;
				}
			}

			// Fill the remainder of the scroll bar with the track element after positioning
			// the arrows, regardless of whether the button area is visible or not.
			//
			if( clientRect.Height >= 0 && clientRect.Width >= 0 )
			{
				// The track element is created once and then reused on every layout.
				if ( null == this.scrollTrackElement )
					this.scrollTrackElement = new ScrollTrackUIElement( this );
				
				this.scrollTrackElement.Rect = clientRect;

				// add the track element to list of child elements of this element
				this.ChildElements.Add(this.scrollTrackElement);
			}
			
			// unhook the UIElementHandler from any unused objects in the oldElements
			// array
			this.UnhookRemainingElements ( oldElements );
		}

		#endregion //PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance object of this element when it becomes dirty.
		/// </summary>
		/// <param name="appearance">The AppearanceData structure to be passed back and optionally initialized with the resolved values of this element. The resolved values should
		/// be based on the property settings off all concerned objects.</param>
		/// <param name="requestedProps">An enumeration of one or more AppearancePropFlags indicating which color sub object of Appearance is being requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The element's own appearance always resolves as the scroll bar item in the Normal
			// state.
			this.StyleInfo.ResolveAppearance(ScrollBarItem.ScrollBar, UIElementButtonState.Normal, ref appearance, ref requestedProps);
		}

		#endregion //InitAppearance

		#region Enabled

		/// <summary>
		/// Disables or enables the scroll bar, forcing a redraw when setting.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b> The default value of this property is true, to help improve drawing performance only set this property when necessary.</p>
		/// </remarks>
		public override bool Enabled
		{
			get 
			{
				// The element is disabled when either its own flag or the resolved state of the
				// scroll info is off. With no scroll info, only its own flag counts.
				if (!base.Enabled)
					return false;

				ScrollBarInfo scrollInfo = this.ScrollInfo;
				return scrollInfo == null || scrollInfo.EnabledResolved;
			}

			set { base.Enabled = value; }
		}

		#endregion //Enabled

		#region IsAccessibleElement

		/// <summary>
		/// Returns true if this element should have corresponding win
		/// accessibility object.
		/// </summary>
		public override bool IsAccessibleElement
		{
			// Always create AccessibleObject that would provide
			// our IAccessible implementation by default.
			//
			get { return true; }
		}

		#endregion // IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Returns accessibility object responsible for exposing accessibility 
		/// information about the Infragistics UI element by implementing 
		/// IAccessibleEx and IRawElementProviderSimple interfaces.
		/// </summary>
		/// <remarks>
		/// <para class="body">If Element's IsAccessibilityElement method returns TRUE, then this method will call
		/// the 'CreateAccessibilityInstance' method of the object supported by the element and returns the
		/// instance of the automation peer object. If no object is returned for CreateAccessibilityInstance method
		/// then this method will call 'GetDefaultAccessibilityLogic' method of 'UIElement' to get the default
		/// automation peer object.</para>
		/// </remarks>
		public override AccessibleObject AccessibilityInstance
		{
			get 
			{
				// The accessible object is created lazily and cached. Reset clears it so it is
				// rebuilt for a new scroll info.
				if ( this.accessibleObject == null && this.scrollInfo != null )
					this.accessibleObject = this.scrollInfo.CreateAccessibilityInstance( null, this );

				return this.accessibleObject; 
			}
		}

		#endregion // AccessibilityInstance

		#region UIRole

		/// <summary>
		/// Returns/sets the role of the UIElement.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This property is only applicable to 
		/// Themes. In non-themed applications this property always returns 
		/// <see cref="AppStyling.Role.Default"/>.</p>
		/// </remarks>
		public override AppStyling.UIRole UIRole
		{
			get { return this.StyleInfo.GetRole(ScrollBarItem.ScrollBar); }
		}

		#endregion // UIRole

		#region BorderStyle

		/// <summary>
		/// Returns or set the border style of the control.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Some view styles force a fixed border, and the border style that was set is
				// ignored for them.
				switch (this.StyleInfo.ViewStyleResolved)
				{
					case ScrollBarViewStyle.Office2007:
					case ScrollBarViewStyle.Outlook2007:
					case ScrollBarViewStyle.WindowsVista:
					case ScrollBarViewStyle.ScenicRibbon:
					case ScrollBarViewStyle.Office2010:
						// Return Solid border style since it uses it's own
						// border logic
						return UIElementBorderStyle.Solid;

					case ScrollBarViewStyle.Office2013:
						return UIElementBorderStyle.None;

					case ScrollBarViewStyle.Windows8:
						return UIElementBorderStyle.Solid;

					default:
						return base.BorderStyle;
				}
			}
			set
			{
				base.BorderStyle = value;
			}
		}

		#endregion //BorderStyle

		#region OnMouseEnter

		/// <summary>
		/// Invoked when the mouse moves over the scrollbar.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();

			this.isMouseOverElement = true;
			// Child elements are dirtied so the buttons can re-resolve a look that depends on
			// whether the mouse is over the scroll bar.
			this.DirtyChildElements();
		}

		#endregion //OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Invoked when the mouse moves away from the scrollbar.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();

			this.isMouseOverElement = false;
			this.DirtyChildElements();
		}

		#endregion //OnMouseLeave

		#region GetContext

		/// <summary>
		/// Returns an instance of a type that was stored in an element's context collection or on a Control that is associated with the control.
		/// </summary>
		/// <param name="type">The type to look for.</param>
		/// <param name="checkParentElementContexts">If true, the element's parent elements will also be checked to see if they have a context instance set for the specified type.</param>
		/// <returns>The object matching the type</returns>
		/// <remarks>
		/// <p class="note"><b>Note: </b>Starting with version 5.2 if the element doesn't have the context instance specified, this method will look at the Control on which it was drawn to see if it know of a context instance for the specified type. Adding an object to the ControlElement's context collection will add an object to the ControlElement's IProvideDynamicUIElementContext object's <see cref="Infragistics.Win.IProvideDynamicUIElementContext.DynamicContextItems">DynamicContextItems</see> collection.</p>
		/// </remarks>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// Child elements can ask for the orientation and the scroll info through the context
			// lookup.
			if ( typeof( Orientation ) == type )
				return this.Orientation;

			if ( typeof( ScrollBarInfo ) == type )
				return this.ScrollInfo;

			return base.GetContext(type, checkParentElementContexts);
		}

		#endregion //GetContext

		#region RightToLeft

		/// <summary>
		/// Property controls if the text is displayed in a right to left fashion.
		/// </summary>
		public override RightToLeft RightToLeft
		{ 
			get
			{
				// The layout is always left to right, whatever the parent's setting.
				return System.Windows.Forms.RightToLeft.No;
			}
		}

		#endregion

		#endregion Base Overrides

		#region Methods

		#region Reset

		/// <summary>
		/// Used by the scroll bar printing to reset this element.
		/// </summary>
		/// <param name="scrollInfo"></param>
		protected void Reset(ScrollBarInfo scrollInfo)
		{
			// The handler is unhooked from the old info, and its back reference is cleared only if
			// it still points at this element, so an element that was created later and registered
			// itself stays untouched.
			if (this.scrollInfo != null)
			{
				this.scrollInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if (this.scrollInfo.ScrollBarElement == this)
					this.scrollInfo.ScrollBarElement = null;
			}

			// Cached style values belong to the previous info and must not be carried over.
			if (this.styleInfo != null)
				this.styleInfo.ClearCachedValues();

			this.scrollInfo = scrollInfo;

			this.accessibleObject = null;

			if (this.scrollInfo != null)
			{
				// The element registers itself with the new info and then subscribes, so property
				// changes reach OnSubObjectPropChange. Passing null, as OnDispose does, only
				// detaches.
				this.scrollInfo.ScrollBarElement = this;
				this.scrollInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		#endregion Reset

		#region Event Handling

		#region Private Properties

		private UIElementEventHandler UIElementHandler
		{
			get
			{
				// A single cached delegate is needed, because -= in UnhookRemainingElements has to
				// match the instance that was added.
				if (this.uielementHandler == null)
					this.uielementHandler = new UIElementEventHandler(OnElementClick);

				return this.uielementHandler;
			}
		}

		#endregion //Private Properties

		#region OnElementClick
		private void OnElementClick(object sender, UIElementEventArgs e)
		{
			ScrollBarInfo info = this.ScrollInfo;
			if (info == null)
				return;

			// A min/max button jumps and then ends the scroll at once. An arrow only makes a small
			// step.
			if (e.Element is MinMaxButtonUIElement)
			{
				info.MinMaxButtonPressed(((MinMaxButtonUIElement)e.Element).Direction);
				info.EndScroll();
			}
			else if (e.Element is ScrollArrowUIElement)
			{
				info.SmallIncrement(
					((ScrollArrowUIElement)e.Element).Direction
				);
			}
		}
		#endregion //OnElementClick
			
		#endregion Event Handling

		#region Private Methods

		#region AddButtonsTopLeft

		private void AddButtonsTopLeft(bool bothButtons, ref Rectangle rect, Size btnSize, UIElementsCollection oldElements, bool displayMinMax)
		{
			// AddButtonsBottomRight reads ScrollInfo without this check, and it relies on
			// PositionChildElements having already returned when there is no info.
			ScrollBarInfo scrollInfo = this.ScrollInfo;
			if ( null == scrollInfo )
				return;

			ScrollArrowUIElement scrollArrow = null;

			MinMaxButtonUIElement minMax = null;


			// Buttons are laid out in order from the start edge: min/max, the first arrow, then
			// (only when bothButtons) the opposite arrow and its min/max. Each one moves rect past
			// itself.
			if (scrollInfo.Orientation == Orientation.Vertical)
			{
				if ( displayMinMax )
				{
					minMax = this.ExtractMinMaxButton(ScrollButton.Up, oldElements);
					minMax.Rect = new Rectangle(rect.Location, btnSize);

					rect.Y += btnSize.Height;
					rect.Height -= btnSize.Height;

					this.ChildElements.Add(minMax);
				}

				scrollArrow = this.ExtractScrollArrow(ScrollButton.Up, oldElements);
				scrollArrow.Rect = new Rectangle(rect.Location, btnSize);

				rect.Y += btnSize.Height;
				rect.Height -= btnSize.Height;

				this.ChildElements.Add(scrollArrow);

				// With OneAtEachEnd, only the Up or Left arrow sits at this end.
				if ( false == bothButtons )
					return;

				scrollArrow = this.ExtractScrollArrow(ScrollButton.Down, oldElements);
				scrollArrow.Rect = new Rectangle(rect.Location, btnSize);

				rect.Y += btnSize.Height;
				rect.Height -= btnSize.Height;

				this.ChildElements.Add(scrollArrow);

				if (displayMinMax)
				{
					minMax = this.ExtractMinMaxButton(ScrollButton.Down, oldElements);
					minMax.Rect = new Rectangle(rect.Location, btnSize);

					rect.Y += btnSize.Height;
					rect.Height -= btnSize.Height;
					
					this.ChildElements.Add(minMax);
				}
			}
			else
			{
				if (displayMinMax)
				{
					minMax = this.ExtractMinMaxButton(ScrollButton.Left, oldElements);
					minMax.Rect = new Rectangle(rect.Location, btnSize);

					rect.X += btnSize.Width;
					rect.Width -= btnSize.Width;
				
					this.ChildElements.Add(minMax);
				}

				scrollArrow = this.ExtractScrollArrow(ScrollButton.Left, oldElements);
				scrollArrow.Rect = new Rectangle(rect.Location, btnSize);

				rect.X += btnSize.Width;
				rect.Width -= btnSize.Width;

				this.ChildElements.Add(scrollArrow);

				if ( false == bothButtons )
					return;

				scrollArrow = this.ExtractScrollArrow(ScrollButton.Right, oldElements);
				scrollArrow.Rect = new Rectangle(rect.Location, btnSize);

				rect.X += btnSize.Width;
				rect.Width -= btnSize.Width;

				this.ChildElements.Add(scrollArrow);

				if (displayMinMax)
				{
					minMax = this.ExtractMinMaxButton(ScrollButton.Right, oldElements);
					minMax.Rect = new Rectangle(rect.Location, btnSize);

					rect.X += btnSize.Width;
					rect.Width -= btnSize.Width;
				
					this.ChildElements.Add(minMax);
				}
			}
		}

		#endregion //AddButtonsTopLeft

		#region AddButtonsBottomRight

		private void AddButtonsBottomRight(bool bothButtons, ref Rectangle rect, Size btnSize, UIElementsCollection oldElements, bool displayMinMax)
		{
			ScrollArrowUIElement scrollArrow = null;

			MinMaxButtonUIElement minMax = null;

			// positions the up, down buttons
			// just like the top left buttons except they are positioned at the end of the
			// scroll bar element

			Point pt = rect.Location;
			// This mirrors AddButtonsTopLeft from the far edge. Each button is placed at the
			// current bottom or right edge, and then rect shrinks, so its origin stays fixed.
			if (this.ScrollInfo.Orientation == Orientation.Vertical)
			{
				if (displayMinMax)
				{
					minMax = this.ExtractMinMaxButton(ScrollButton.Down, oldElements);
					pt.Y = rect.Bottom - btnSize.Height;
					minMax.Rect = new Rectangle(pt, btnSize);

					rect.Height -= btnSize.Height;
				
					this.ChildElements.Add(minMax);
				}

				scrollArrow = this.ExtractScrollArrow(ScrollButton.Down, oldElements);
				pt.Y = rect.Bottom - btnSize.Height;
				scrollArrow.Rect = new Rectangle(pt, btnSize);

				rect.Height -= btnSize.Height;

				this.ChildElements.Add(scrollArrow);

				// With OneAtEachEnd, only the Down or Right arrow sits at this end.
				if ( false == bothButtons )
					return;

				pt.Y = rect.Bottom - btnSize.Height;
				scrollArrow = this.ExtractScrollArrow(ScrollButton.Up, oldElements);
				scrollArrow.Rect = new Rectangle(pt, btnSize);

				rect.Height -= btnSize.Height;

				this.ChildElements.Add(scrollArrow);

				if (displayMinMax)
				{
					minMax = this.ExtractMinMaxButton(ScrollButton.Up, oldElements);
					pt.Y = rect.Bottom - btnSize.Height;
					minMax.Rect = new Rectangle(pt, btnSize);

					rect.Height -= btnSize.Height;
				
					this.ChildElements.Add(minMax);
				}
			}
			else
			{
				if (displayMinMax)
				{
					minMax = this.ExtractMinMaxButton(ScrollButton.Right, oldElements);
					pt.X = rect.Right - btnSize.Width;
					minMax.Rect = new Rectangle(pt, btnSize);

					rect.Width -= btnSize.Width;
				
					this.ChildElements.Add(minMax);
				}

				scrollArrow = this.ExtractScrollArrow(ScrollButton.Right, oldElements);
				pt.X = rect.Right - btnSize.Width;
				scrollArrow.Rect = new Rectangle(pt, btnSize);

				rect.Width -= btnSize.Width;

				this.ChildElements.Add(scrollArrow);

				if ( false == bothButtons )
					return;

				scrollArrow = this.ExtractScrollArrow(ScrollButton.Left, oldElements);
				pt.X = rect.Right - btnSize.Width;
				scrollArrow.Rect = new Rectangle(pt, btnSize);

				rect.Width -= btnSize.Width;

				this.ChildElements.Add(scrollArrow);

				if (displayMinMax)
				{
					minMax = this.ExtractMinMaxButton(ScrollButton.Left, oldElements);
					pt.X = rect.Right - btnSize.Width;
					minMax.Rect = new Rectangle(pt, btnSize);

					rect.Width -= btnSize.Width;
				
					this.ChildElements.Add(minMax);
				}
			}
		}

		#endregion //AddButtonsBottomRight

		#region ExtractScrollArrow

		private ScrollArrowUIElement ExtractScrollArrow(ScrollButton scrollButton, 
			UIElementsCollection oldElements)
		{
			if ( null != oldElements )
			{
				for ( int i = 0; i < oldElements.Count; i++ )
				{
					ScrollArrowUIElement scrollArrow = oldElements[i] as ScrollArrowUIElement;
					
					// An old arrow is reused only when its direction matches and it is not
					// disposed. It keeps the click handler it already had.
					if ( null != scrollArrow && scrollArrow.Direction == scrollButton && 
						false == scrollArrow.Disposed )
					{
						// remove this element from the list of elements to reuse
						// this way the UITop won't complain about a child element which
						// was improperly added to the childelements collection of another uielement
						oldElements[i] = null;
						
						// set the autorepeat delay and other properties of the scrollarrow
						if ( null != this.ScrollInfo )
						{
							scrollArrow.AutoRepeatDelay = this.ScrollInfo.AutoRepeatDelay;
							scrollArrow.PriorityScrolling = this.ScrollInfo.PriorityScrolling;
						}

						// return the extracted object so it can be used.
						return scrollArrow;
					}
				}
			}

			// if we didn't have one just create a new one
			ScrollArrowUIElement newScrollArrow = new ScrollArrowUIElement ( this, scrollButton );

			if ( null != this.ScrollInfo )
			{
				newScrollArrow.AutoRepeatDelay = this.ScrollInfo.AutoRepeatDelay;
				newScrollArrow.PriorityScrolling = this.ScrollInfo.PriorityScrolling;
			}

			// Only new arrows subscribe here; reused arrows still carry the handler.
			newScrollArrow.ElementClick += this.UIElementHandler;

			return newScrollArrow; 
		}

		#endregion //ExtractScrollArrow

		#region ExtractMinMaxButton

		private MinMaxButtonUIElement ExtractMinMaxButton(ScrollButton scrollButton, 
			UIElementsCollection oldElements)
		{
			// The min/max button is matched by type only and then reset to the wanted direction,
			// so any leftover button can serve any end.
			MinMaxButtonUIElement element = (MinMaxButtonUIElement)UIElement.ExtractExistingElement(
				oldElements,
				typeof(MinMaxButtonUIElement),
				true);

			if (element != null)
			{
				element.Reset(scrollButton);
				return element;
			}

			MinMaxButtonUIElement newMinMaxButton = new MinMaxButtonUIElement(this, scrollButton);
			// Only new buttons subscribe here; reused buttons still carry the handler.
			newMinMaxButton.ElementClick += this.UIElementHandler;

			return newMinMaxButton; 
		}

		#endregion //ExtractMinMaxButton

		#region UnhookRemainingElements

		private void UnhookRemainingElements(UIElementsCollection oldElements)
		{
			// unhook any UIElementEventHandler from elements which are not included in the
			// ChildElements collection. This could be crucial because the references
			// to the event hanlder in these objects could result in old objects not being
			// garbage collected
			if ( null == oldElements )
				return;

			for ( int i = 0; i < oldElements.Count; i++ )
			{
				// Entries that were taken for reuse are null and are skipped. Whatever remains was
				// not placed in this layout.
				if ( null != oldElements[i] )
				{
					if ( oldElements[i] is ScrollArrowUIElement )
					{
						((ScrollArrowUIElement)oldElements[i]).ElementClick -= this.UIElementHandler;
					}
					else if( oldElements[i] is MinMaxButtonUIElement )
					{
						((MinMaxButtonUIElement)oldElements[i]).ElementClick -= this.UIElementHandler;
					}
				}
					
			}
		}

		#endregion //UnhookRemainingElements

		#region OnSubObjectPropChange

		// Subscribed to the ScrollBarInfo object and if the VisibleRows and TotalRows
		// resulted in the scrollbar being made visible or insivisible then refresh.		
		//
		private void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			if ( null == this.scrollInfo )
				return;

			// Only ScrollBarPropertyIds changes whose source is this element's own scroll info are
			// handled.
			if ( propChangeInfo.Source == this.scrollInfo && propChangeInfo.PropId is ScrollBarPropertyIds )
			{
				ScrollBarPropertyIds scrollPropId = (ScrollBarPropertyIds)propChangeInfo.PropId;

				// We may be getting something like ScrollBarLook.ViewStyle change from the Custom Style,
				// Get the inner prop instead.
				if (scrollPropId == ScrollBarPropertyIds.ScrollBarLook &&
					propChangeInfo.Trigger != null &&
					propChangeInfo.Trigger.PropId is ScrollBarPropertyIds)
					scrollPropId = (ScrollBarPropertyIds)propChangeInfo.Trigger.PropId;

				// A false argument to DirtyChildElements defers the repositioning while a paint is
				// in progress.
				switch ( scrollPropId )
				{
					// If autorepeat value is modified then force a repaint of the scrollbar.
					//
					case ScrollBarPropertyIds.AutoRepeatDelay:
						this.DirtyChildElements( ! this.IsDrawing);
						break;

					case ScrollBarPropertyIds.CancelScroll:
					{
						// terminate the capture when this property is set
						ControlUIElementBase control = this.ControlElement;
						if ( null != control )
							control.TerminateCapture();
						break;
					}
						// Relayout the thumb element when the ScrollBarInfo reports that the ThumbRect has been changed
						//
					case ScrollBarPropertyIds.ThumbReposition:
					{
						UIElement thumbElement = this.GetDescendant( typeof( ScrollThumbUIElement ) );
						if ( null == thumbElement || null == this.scrollTrackElement )
							break;
						
						// If the ThumbRect hasn't changed, then do nothing.
						Rectangle newThumbRect = this.scrollInfo.GetScrollThumbRect( this.scrollTrackElement.Rect );
						// The thumb is compared with where the info would now put it in the
						// current track, so relayout and update happen only on a real move.
						if ( thumbElement.Rect == newThumbRect )
							break;
							
						// If there is an ongoing drawing, then don't do reposition the thumb 
						// elements since it can affect the ongoing drawing.
						bool isDrawing = this.IsDrawing;

						// Mark the ScrollTrackUIElement as dirty, which will cause it to position it's children (i.e.
						// thumb) appropriately based on the scroll info. Asynchronously force the repositioning however.
						this.scrollTrackElement.DirtyChildElements( ! isDrawing );

						// If there is an ongoing drawing, then don't bother with calling and UpdateTopping the
						// control since the paint at the end of the drawing will take care of updating the thumb.
						if ( ! isDrawing )
							UltraControlBase.UpdateHelper(this.ControlElement.Control);
						
						break;
					}
					case ScrollBarPropertyIds.Visible:
					{
						// visibility of the scroll bars has changed, force a redraw so the entire 
						// parent element gets repositioned
						//
						if ( null != this.Parent )
							this.Parent.DirtyChildElements(
								// If the scroll info object is destroyed, then we don't need to 
								// reposition the child elements asynchronously during drawing since
								// the drawing object will not be reused afterwards.
								//
								!this.IsDrawing || null != this.scrollInfo && !this.scrollInfo.Visible );
						break;
					}
						// Force a redraw when the appearance has changed, unless there is an
						// ongoing drawing.
						//
						// --------------------------------------------------------------------------
					case ScrollBarPropertyIds.Appearance:
					case ScrollBarPropertyIds.ThumbAppearance:
					case ScrollBarPropertyIds.ButtonAppearance:
					case ScrollBarPropertyIds.TrackAppearance:
					{
						// Only invalidate when the font metrics have not changed.
						//
						if ( !this.IsDrawing && null == propChangeInfo.FindPropId( AppearancePropIds.FontData ) )
							this.Invalidate();

						break;
						// --------------------------------------------------------------------------
					}

					case ScrollBarPropertyIds.Minimum:
					case ScrollBarPropertyIds.Maximum:
					// Also ensure that when the value changes we redraw the element. Just because we
					// reposition the thumb isn't enough. We actually want the track element to reposition
					// the thumb.
					//
					case ScrollBarPropertyIds.Value:
					// LargeChange in scrollbar should effect the range of the thumb and thus should invalidate child
					// elements.
					//
					case ScrollBarPropertyIds.LargeChange:
					// Force a draw when the enabled property changes. This will cause the button look for each
					// button based on whether we are disabled or not.
					//
					case ScrollBarPropertyIds.Enabled:
					case ScrollBarPropertyIds.ShowsFocus:
					case ScrollBarPropertyIds.AutoDisable:
						// These changes affect only the thumb's range or position or the button
						// state. The layout settings stay the same, so cached style values are
						// kept.
						this.DirtyChildElements( ! this.IsDrawing );
						break;

					case ScrollBarPropertyIds.MinMaxButtonsVisible:
					case ScrollBarPropertyIds.Orientation:
					case ScrollBarPropertyIds.ScrollBarArrowStyle:
					case ScrollBarPropertyIds.PriorityScrolling:
					case ScrollBarPropertyIds.ThumbRect:
					case ScrollBarPropertyIds.AppearanceHorizontal:
					case ScrollBarPropertyIds.AppearanceVertical:
					case ScrollBarPropertyIds.ThumbAppearanceHorizontal:
					case ScrollBarPropertyIds.ThumbAppearanceVertical:
					case ScrollBarPropertyIds.ButtonAppearanceHorizontal:
					case ScrollBarPropertyIds.ButtonAppearanceVertical:
					case ScrollBarPropertyIds.TrackAppearanceHorizontal:
					case ScrollBarPropertyIds.TrackAppearanceVertical:
					case ScrollBarPropertyIds.ShowMinMaxButtons:
					case ScrollBarPropertyIds.MinimumThumbWidth:
					case ScrollBarPropertyIds.MinimumThumbHeight:
					case ScrollBarPropertyIds.ViewStyle:
					case ScrollBarPropertyIds.HorizontalScrollBarArrowWidth:
					case ScrollBarPropertyIds.HorizontalScrollBarHeight:
					case ScrollBarPropertyIds.VerticalScrollBarArrowHeight:
					case ScrollBarPropertyIds.VerticalScrollBarWidth:
					// Layout and look settings, and any unlisted id, clear the cached style values
					// before relayout, because button sizes and styles are resolved from that
					// cache.
					default:
						
						// Clear the style info. We cache style information based on this look.
						if ( null != this.styleInfo )
							this.styleInfo.ClearCachedValues( );

						// any of these properties require a modification in the visibility of the buttons,
						// this is done by modifying the RectInsideBorder so just call DirtyChildElements
						// to get a new UIRect calculation
						this.DirtyChildElements( ! this.IsDrawing );
						break;
				}
			}
		}

		#endregion //OnSubObjectPropChange

		#endregion Private Methods

		#endregion Methods
	}
}
