/*
 * Provides UI Automation support for ScrollBarInfo. ScrollBarInfoUIAutomationProvider exposes the
 * bar as a ScrollBar fragment with the RangeValue pattern and hit testing, and
 * ScrollPatternProviderBase lets a control with horizontal and vertical ScrollBarInfo objects
 * implement the Scroll pattern. The provider's context is a ScrollBarContext that pairs the
 * ScrollBarInfo with an optional element. Its children are per-part item fragments, created on
 * demand and cached by ItemType; the thumb fragment also supports the Transform pattern for
 * moving. Item bounds, enabled state and hit testing all resolve a part to its UI element through
 * GetItemElement, while the Scroll-pattern base turns percentages and scroll amounts into values
 * or ScrollBarAction codes and leaves applying them to derived classes.
 */
namespace Infragistics.Win.UltraWinScrollBar
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Diagnostics;
	using System.Windows.Automation.Provider;
	using Infragistics.Win.UIAutomation;
	using Infragistics.Win.UIAutomation.Stubs;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Windows.Automation;

	public partial class ScrollBarInfo : Infragistics.Shared.SubObjectBase
	{
		#region ScrollBarInfoUIAutomationProvider

		internal protected class ScrollBarInfoUIAutomationProvider : FragmentUIAProviderStubWithParent,
			System.Windows.Automation.Provider.IRangeValueProvider,
			IAutomationProviderFromPoint
		{
			#region ItemType

			/// <summary>
			/// Parts of the bar, used directly as the keys of child fragments and as their
			/// automation ids. The navigation order is set by NavigateChildren, not by these
			/// values.
			/// </summary>
			internal enum ItemType
			{
				Min = 0,
				Previous = 1,
				PreviousPage = 2,
				Thumb = 3,
				NextPage = 4,
				Next = 5,
				Max = 6
			}

			#endregion ItemType

			#region ScrollBarContext

			/// <summary>
			/// Pair stored as the provider's Context. The element may be null, in which case the
			/// ScrollBarInfo's own element is used.
			/// </summary>
			internal struct ScrollBarContext
			{
				ScrollBarInfo scrollBarInfo;
				UIElement scrollBarElement;

				internal ScrollBarContext(ScrollBarInfo scrollBarInfo, UIElement scrollBarElement)
				{
					this.scrollBarInfo = scrollBarInfo;
					this.scrollBarElement = scrollBarElement;
				}

				public ScrollBarInfo ScrollBarInfo
				{
					get { return this.scrollBarInfo; }
				}

				public UIElement ScrollBarElement
				{
					get { return this.scrollBarElement; }
				}
			}

			#endregion ScrollBarContext

			#region ScrollBarInfoUIAutomationItem

			internal class ScrollBarInfoUIAutomationItem : FragmentUIAProviderStubWithParent
			{
				/// <summary>
				/// The ItemType is passed to the base as the fragment's context, and ChildItemType
				/// casts it back.
				/// </summary>
				internal ScrollBarInfoUIAutomationItem(ScrollBarInfoUIAutomationProvider.ItemType itemType, ScrollBarInfoUIAutomationProvider parent, FragmentRootUIAProviderStub fragmentRoot)
					: base(itemType, parent)
				{
					this.fragmentRoot = fragmentRoot;
				}

				internal ScrollBarInfoUIAutomationProvider.ItemType ChildItemType
				{
					get { return (ScrollBarInfoUIAutomationProvider.ItemType)this.Context; }
				}

				private ScrollBarInfoUIAutomationProvider ParentFragment
				{
					get { return this.GetParentStub() as ScrollBarInfoUIAutomationProvider; }
				}

				protected override string CreateAutomationId()
				{
					// The automation id is the part's enum name, for example "PreviousPage".
					return this.ChildItemType.ToString();
				}

				public override System.Windows.Automation.ControlType GetControlType()
				{
					ScrollBarInfoUIAutomationProvider.ItemType itemType = this.ChildItemType;
					// The thumb reports ControlType.Thumb; every other part is a Button.
					if (itemType == ItemType.Thumb)
						return System.Windows.Automation.ControlType.Thumb;

					return System.Windows.Automation.ControlType.Button;
				}

				protected override bool GetIsContentElement()
				{
					return false;
				}

				public override System.Drawing.Rectangle GetBoundingRectangle()
				{
					// Bounds, enabled state, focusability and marshalling all come from the parent
					// provider, which locates the part's UI element.
					return this.ParentFragment.GetBounds(this);
				}

				/// <summary>
				/// Gets a pointer to the fragment root object that contains this fragment.
				/// </summary>
				public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
				{
					return (System.Windows.Automation.Provider.IRawElementProviderFragmentRoot)this.fragmentRoot.Provider;
				}

				protected override bool GetIsEnabled()
				{
					return this.ParentFragment.GetIsEnabled(this);
				}

				protected override bool GetIsKeyboardFocusable()
				{
					// Follows the bar, which reports itself as not keyboard focusable.
					return this.ParentFragment.GetIsKeyboardFocusable();
				}

				protected override Control GetMarshallingControl()
				{
					return this.ParentFragment.GetMarshallingControl();
				}

				#region Member Variables

				private FragmentRootUIAProviderStub fragmentRoot;

				#endregion Member Variables
			}

			#endregion ScrollBarInfoUIAutomationItem

			#region ScrollThumbUIAutomationProvider

			/// <summary>
			/// Thumb fragment, which adds the Transform pattern so automation clients can move the
			/// thumb.
			/// </summary>
			internal class ScrollBarThumbUIAutomationItem : ScrollBarInfoUIAutomationItem, System.Windows.Automation.Provider.ITransformProvider
			{
				internal ScrollBarThumbUIAutomationItem(ScrollBarInfoUIAutomationProvider parent, FragmentRootUIAProviderStub fragmentRoot)
					: base(ScrollBarInfoUIAutomationProvider.ItemType.Thumb, parent, fragmentRoot)
				{
				}

				#region Base Class Overrides

				private ScrollBarInfoUIAutomationProvider ParentFragment
				{
					get { return this.GetParentStub() as ScrollBarInfoUIAutomationProvider; }
				}

				#region ITransformProvider Members

				bool System.Windows.Automation.Provider.ITransformProvider.CanMove
				{
					// The thumb is movable via code only.
					get { return this.ParentFragment.ScrollBarInfo.EnabledResolved; }
				}

				/// <summary>
				/// Only moving is offered; the size and rotation of the thumb are fixed.
				/// </summary>
				bool System.Windows.Automation.Provider.ITransformProvider.CanResize
				{
					get { return false; }
				}

				bool System.Windows.Automation.Provider.ITransformProvider.CanRotate
				{
					get { return false; }
				}

				void System.Windows.Automation.Provider.ITransformProvider.Move(double x, double y)
				{
					// x and y are truncated to int and passed to ThumbDragMove as a drag point.
					// That method measures the point against the track less the offset recorded by
					// the last StartThumbDrag, and outside an inflated area around the bar it
					// falls back to the value at drag start. With no track element nothing
					// happens.
					ScrollTrackUIElement scrollTrackElement = this.ParentFragment.ScrollBarElement.GetDescendant(typeof(ScrollTrackUIElement)) as ScrollTrackUIElement;
					if (scrollTrackElement == null)
						return;

					this.ParentFragment.ScrollBarInfo.ThumbDragMove(scrollTrackElement, (int)x, (int)y);
				}

				void System.Windows.Automation.Provider.ITransformProvider.Resize(double width, double height)
				{
					// Throws NotSupportedException, matching CanResize and CanRotate returning
					// false.
					throw new System.NotSupportedException();
				}

				void System.Windows.Automation.Provider.ITransformProvider.Rotate(double degrees)
				{
					throw new System.NotSupportedException();
				}

				#endregion //ITransformProvider Members

				#endregion Base Class Overrides
			}
			#endregion ScrollThumbUIAutomationProvider

			#region Member Variables

			/// <summary>
			/// Child fragments created so far, keyed by part; entries are added on first request
			/// and reused afterwards.
			/// </summary>
			private Dictionary<ScrollBarInfoUIAutomationProvider.ItemType, FragmentUIAProviderStub>	childItems;
			private FragmentRootUIAProviderStub	fragmentRoot;
			/// <summary>
			/// Used only as the initial capacity of childItems.
			/// </summary>
			private const int MAX_CHILD_ITEMS = 11;
			#endregion Member Variables

			#region Constructor

			internal ScrollBarInfoUIAutomationProvider(ScrollBarInfo scrollBarInfo, UIElement scrollBarElement, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
				: base(new ScrollBarContext(scrollBarInfo, scrollBarElement), parent)
			{
				this.fragmentRoot = fragmentRoot;
			}

			#endregion Constructor

			#region Properties

			private ScrollBarContext ScrollBarContextInst
			{
				get { return (ScrollBarContext)this.Context; }
			}

			/// <summary>
			/// An element stored in the context takes precedence; otherwise the ScrollBarInfo's
			/// weakly held element is used, which can be null.
			/// </summary>
			private UIElement ScrollBarElement
			{
				get
				{ 
					if (this.ScrollBarContextInst.ScrollBarElement != null)
						return this.ScrollBarContextInst.ScrollBarElement;

					return this.ScrollBarContextInst.ScrollBarInfo.ScrollBarElement;

				}
			}
			
			private ScrollBarInfo ScrollBarInfo
			{
				get { return this.ScrollBarContextInst.ScrollBarInfo; }
			}

			private bool HasMinMax
			{
				get
				{
					// Resolved on every call from the look and the element's component role, so
					// the result follows style changes without a cache.
					UIElement scrollBarElement = this.ScrollBarElement;
					Infragistics.Win.AppStyling.ComponentRole role = scrollBarElement == null ? null : scrollBarElement.GetComponentRole();
					ScrollBarArrowStyle style = ScrollBarLook.GetScrollBarArrowStyleResolved(this.ScrollBarInfo.ScrollBarLook, role);
					// GetScrollBarArrowStyleResolved resolves ScrollBarArrowStyle.Default based on the
					// Orientation and ViewStyle. With the Office2007 view style, 
					// there are no Min or Max buttons. This non-supported arrow style
					// is being resolved in the GetShowMinMaxButtonsResolved method so we don't
					// have to check for it here.
					return ScrollBarLook.GetShowMinMaxButtonsResolved(this.ScrollBarInfo.ScrollBarLook, role);
				}
			}

			private ScrollBarArrowStyle ArrowStyle
			{
				get
				{
					// Uses the same resolution as HasMinMax; GetItemElement reads it to detect the
					// two-buttons-per-direction layout.
					UIElement scrollBarElement = this.ScrollBarElement;
					Infragistics.Win.AppStyling.ComponentRole role = scrollBarElement == null ? null : scrollBarElement.GetComponentRole();
					return ScrollBarLook.GetScrollBarArrowStyleResolved(this.ScrollBarInfo.ScrollBarLook, role);
				}
			}
			#endregion Properties

			#region Base Class Overrides

			/// <summary>
			/// Gets the bounding rectangle for this fragment in screen coordinates.
			/// </summary>
			/// <returns>The bounding rectangle in screen coordinates.</returns>
			public override System.Drawing.Rectangle GetBoundingRectangle()
			{
				UIElement scrollBarElement = this.ScrollBarElement;
				if (scrollBarElement != null)
				{
					// Element rectangles are client coordinates of their control and are converted
					// to screen coordinates; with no element or control the result is empty.
					Control owner = scrollBarElement.Control;
					if (owner != null)
						return owner.RectangleToScreen(scrollBarElement.Rect);
				}

				return System.Drawing.Rectangle.Empty;

			}

			/// <summary>
			/// Gets the <see cref="ControlType"/> as defined in <see cref="ControlType"/>.
			/// </summary>
			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.ScrollBar;
			}

			/// <summary>
			/// Gets a pointer to the fragment root object that contains this fragment.
			/// </summary>
			public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				return (IRawElementProviderFragmentRoot)this.fragmentRoot.Provider;
			}

			/// <summary>
			/// Returns a value that specifies whether this fragment is a control-view element.
			/// </summary>
			/// <returns>True if this instance is a control element; false if it is a content element.</returns>
			protected override bool GetIsContentElement()
			{
				return false;

			}

			/// <summary>
			/// Gets a value specifying whether the element is enabled.
			/// </summary>
			protected override bool GetIsEnabled()
			{
				// Uses Enabled, not EnabledResolved, so a bar disabled only by AutoDisable still
				// reports as enabled here.
				return this.ScrollBarInfo.Enabled;
			}

			/// <summary>
			/// Returns a value that specifies whether the element is a keyboard navigation element.
			/// </summary>
			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}

			/// <summary>
			/// Gets the <see cref="Control"/> that contains this instance.
			/// </summary>
			/// <returns></returns>
			protected override Control GetMarshallingControl()
			{
				return this.ScrollBarElement.Control;
			}

			/// <summary>
			/// Gets the <see cref="OrientationType"/>
			/// </summary>
			/// <returns></returns>
			protected internal override OrientationType GetOrientation()
			{
				// Orientation values other than horizontal and vertical map to
				// OrientationType.None.
				switch (this.ScrollBarInfo.Orientation)
				{
					case System.Windows.Forms.Orientation.Horizontal:
						{
							return OrientationType.Horizontal;
						}
					case System.Windows.Forms.Orientation.Vertical:
						{
							return OrientationType.Vertical;
						}
					default:
						{
							return OrientationType.None;
						}
				}
			}

			/// <summary>
			/// Gets the first child of the fragment root element that belongs to this provider.
			/// </summary>
			public override IRawElementProviderFragment GetFirstChild()
			{
				ItemType childItemType;
				// The first child is Min when min/max buttons are shown, otherwise Previous.
				if (this.HasMinMax)
					childItemType = ItemType.Min;
				else
					childItemType = ItemType.Previous;

				// Created lazily; on this and the other lookup paths a part's fragment is created
				// once and then reused.
				if (this.childItems == null)
					this.childItems = new Dictionary<ItemType, FragmentUIAProviderStub>(MAX_CHILD_ITEMS);

				if (!this.childItems.ContainsKey(childItemType))
					this.childItems.Add(childItemType, new ScrollBarInfoUIAutomationItem(childItemType, this, this.fragmentRoot));

				return this.childItems[childItemType].Provider;
			}

			/// <summary>
			/// Gets the last child of the fragment root element that belongs to this provider.
			/// </summary>
			public override IRawElementProviderFragment GetLastChild()
			{
				ItemType childItemType;
				// The last child is Max when min/max buttons are shown, otherwise Next.
				if (this.HasMinMax)
					childItemType = ItemType.Max;
				else
					childItemType = ItemType.Next;

				if (this.childItems == null)
					this.childItems = new Dictionary<ItemType, FragmentUIAProviderStub>(MAX_CHILD_ITEMS);

				if (!this.childItems.ContainsKey(childItemType))
					this.childItems.Add(childItemType, new ScrollBarInfoUIAutomationItem(childItemType, this, this.fragmentRoot));

				return this.childItems[childItemType].Provider;
			}

			/// <summary>
			/// Gets a value indicating whether this fragment on a .NET element provider object or another structured element
			/// provider object that is providing the fragment to Microsoft UI Automation.
			/// </summary>
			public override bool IsDelegatingProvider
			{
				// The provider counts as delegating when its parent is the fragment root's own
				// provider.
				get { return this.GetParent() == this.fragmentRoot.Provider; }
			}

			/// <summary>
			/// Gets the next or previous sibling element in the raw view or <see langword="null"/> if there is no more element in the raw view.
			/// </summary>
			public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
			{
				// Only item fragments created by this provider are navigated; any other stub gives
				// null.
				ScrollBarInfoUIAutomationItem context = childStub as ScrollBarInfoUIAutomationItem;
				if (context == null)
					return null;

				// Forward order is Min, Previous, PreviousPage, NextPage, Thumb, Next, Max, with
				// Min and Max left out when min/max buttons are hidden; backward walks the same
				// sequence in reverse.
				ItemType nextItemType = ItemType.Min;

				switch (context.ChildItemType)
				{
					case ItemType.Min:
						{
							if (forward == false)
								return null;

							nextItemType = ItemType.Previous;
							break;
						}

					case ItemType.Previous:
						{
							if (forward == false)
							{
								if (this.HasMinMax == false)
									return null;

								nextItemType = ItemType.Min;
							}
							else
								nextItemType = ItemType.PreviousPage;
							break;
						}

					case ItemType.PreviousPage:
						{
							nextItemType = forward ? ItemType.NextPage : ItemType.Previous;
							break;
						}
					case ItemType.NextPage:
						{
							nextItemType = forward ? ItemType.Thumb : ItemType.PreviousPage;
							break;
						}
					case ItemType.Thumb:
						{
							nextItemType = forward ? ItemType.Next : ItemType.NextPage;
							break;
						}
					case ItemType.Next:
						{
							if (forward)
							{
								if (this.HasMinMax == false)
									return null;

								nextItemType = ItemType.Max;
							}
							else
								nextItemType = ItemType.Thumb;
							break;
						}
					case ItemType.Max:
						{
							if (forward)
								return null;

							nextItemType = ItemType.Next;
							break;
						}
				}

				// Only the thumb gets the Transform-capable fragment type;
				// GetElementProviderFromUIElement follows the same rule.
				if (this.childItems == null)
					this.childItems = new Dictionary<ItemType, FragmentUIAProviderStub>(MAX_CHILD_ITEMS);

				if (!this.childItems.ContainsKey(nextItemType))
				{
					if (nextItemType == ItemType.Thumb)
						this.childItems.Add(nextItemType, new ScrollBarThumbUIAutomationItem(this, this.fragmentRoot));
					else
						this.childItems.Add(nextItemType, new ScrollBarInfoUIAutomationItem(nextItemType, this, this.fragmentRoot));
				}

				return this.childItems[nextItemType].Provider;
			}
			#endregion Base Class Overrides

			#region Methods

			#region Private Methods

			/// <summary>
			/// Screen rectangle of the part's element, or empty when the element can't be found or
			/// its control has no handle.
			/// </summary>
			private Rectangle GetBounds(ScrollBarInfoUIAutomationItem context)
			{
				UIElement itemElement = this.GetItemElement(context.ChildItemType);
				Control owner = itemElement != null ? itemElement.Control : null;
				if (owner != null && owner.IsHandleCreated)
					return owner.RectangleToScreen(itemElement.Rect);

				return System.Drawing.Rectangle.Empty;
			}

			/// <summary>
			/// Maps a part to its UI element: page areas are sub-areas of the track, the thumb is a
			/// descendant, and buttons are direct children of the bar matched by type and
			/// direction. Returns null when there is no scroll bar element or nothing matches.
			/// </summary>
			private UIElement GetItemElement(ItemType childItemType)
			{
				UIElement itemElement = null;

				UIElement scrollBarElement = this.ScrollBarElement;
				if (scrollBarElement == null)
					return null;

				ScrollButton button;
				bool isVertical = this.ScrollBarInfo.Orientation == System.Windows.Forms.Orientation.Vertical;

				// The thumb falls in with the Up/Left side here, but its direction is not used
				// when it is found.
				switch (childItemType)
				{
					case ItemType.NextPage:
					case ItemType.Next:
					case ItemType.Max:
						{
							button = (ScrollButton)(isVertical ? ScrollButton.Down : ScrollButton.Right);
							break;
						}

					case ItemType.Min:
					case ItemType.Previous:
					case ItemType.PreviousPage:
					case ItemType.Thumb:
					default:
						{
							button = (ScrollButton)(isVertical ? ScrollButton.Up : ScrollButton.Left);
							break;
						}
				}

				switch (childItemType)
				{
					case ItemType.PreviousPage:
					case ItemType.NextPage:
						{
							ScrollTrackUIElement trackElement = scrollBarElement.GetDescendant(typeof(ScrollTrackUIElement)) as ScrollTrackUIElement;
							if (trackElement == null)
								return null;

							// The loop does not stop at a match, so if several sub-areas share the
							// direction, the last one is kept.
							foreach (UIElement childElement in trackElement.ChildElements)
							{
								ScrollTrackSubAreaUIElement subAreaElement = childElement as ScrollTrackSubAreaUIElement;
								if (subAreaElement != null && subAreaElement.Direction == button)
									itemElement = subAreaElement;
							}
							break;
						}

					case ItemType.Thumb:
						{
							itemElement = scrollBarElement.GetDescendant(typeof(ScrollThumbUIElement));

							break;
						}

					case ItemType.Min:
					case ItemType.Previous:
					case ItemType.Next:
					case ItemType.Max:
						{
							// With BothAtEachEnd the first matching button is skipped. In every
							// case the loop continues after a match, so the last matching button
							// is the one returned.
							bool isLargestButtonFirst = this.ArrowStyle == ScrollBarArrowStyle.BothAtEachEnd;

							bool checkMinMaxButtons = childItemType == ItemType.Min || childItemType == ItemType.Max;

							foreach (UIElement childElement in scrollBarElement.ChildElements)
							{
								ButtonUIElementBase buttonElement = childElement as ButtonUIElementBase;
								if (buttonElement == null)
									continue;

								if (checkMinMaxButtons)
								{
									MinMaxButtonUIElement minMaxButton = childElement as MinMaxButtonUIElement;
									if (minMaxButton != null && minMaxButton.Direction == button)
									{
										if (isLargestButtonFirst)
										{
											isLargestButtonFirst = false;
											continue;
										}
										else
											itemElement = minMaxButton;
									}
								}
								else
								{
									ScrollArrowUIElement scrollArrowButton = childElement as ScrollArrowUIElement;
									if (scrollArrowButton != null && scrollArrowButton.Direction == button)
									{
										if (isLargestButtonFirst)
										{
											isLargestButtonFirst = false;
											continue;
										}
										else
											itemElement = scrollArrowButton;
									}
								}
							}
							break;
						}
				}

				return itemElement;
			}

			/// <summary>
			/// Returns the element in the <see cref="UIAutomation.FragmentUIAProviderStub"/> containing the UIElement at the specified point.
			/// </summary>
			/// <param name="element">An element participating in the scroll bar, e.g. the thumb.</param>
			public System.Windows.Automation.Provider.IRawElementProviderFragment GetElementProviderFromUIElement(UIElement element)
			{
				UIElement itemElement = null;
				ItemType childItemType = ItemType.Min;

				bool foundIt = false;
				// Hit-test helper that tries each part in ItemType order and returns the fragment
				// for the first part whose element equals the given one, or null when the element
				// belongs to no part.
				Array enumValues = System.Enum.GetValues(typeof(ItemType));
				foreach (ItemType elementType in enumValues)
				{
					itemElement = this.GetItemElement(elementType);
					if (itemElement != null && itemElement.Equals(element))
					{
						foundIt = true;
						childItemType = elementType;
						break;
					}
				}

				if (foundIt)
				{
					if (this.childItems == null)
						this.childItems = new Dictionary<ItemType, FragmentUIAProviderStub>(MAX_CHILD_ITEMS);

					if (!this.childItems.ContainsKey(childItemType))
					{
						if (childItemType == ItemType.Thumb)
							this.childItems.Add(childItemType, new ScrollBarThumbUIAutomationItem(this, this.fragmentRoot));
						else
							this.childItems.Add(childItemType, new ScrollBarInfoUIAutomationItem(childItemType, this, this.fragmentRoot));
					}

					return this.childItems[childItemType].Provider;
				}

				return null;
			}

			/// <summary>
			/// An item is enabled only if the bar's Enabled is true and the item's element exists,
			/// has a non-empty clip rectangle and is itself enabled. A null context gives false.
			/// </summary>
			private bool GetIsEnabled(ScrollBarInfoUIAutomationItem context)
			{
				bool result = this.GetIsEnabled();
				if (result == false)
					return false;

				if (context != null)
				{
					UIElement itemElement = this.GetItemElement(context.ChildItemType);
					if (itemElement == null || itemElement.ClipRect.Size.IsEmpty)
						return false;

					return itemElement.Enabled; 
				}

				return false;
			}

			#endregion Private Methods

			#endregion Methods

			#region IRangeValueProvider Members

			bool System.Windows.Automation.Provider.IRangeValueProvider.IsReadOnly
			{
				// Read-only whenever the resolved enabled state is false, which includes the
				// AutoDisable range check.
				get { return !this.ScrollBarInfo.EnabledResolved; }
			}

			double System.Windows.Automation.Provider.IRangeValueProvider.LargeChange
			{
				// These are the clamped getter values: LargeChange is at most Maximum - Minimum +
				// 1, and SmallChange at most LargeChange.
				get { return this.ScrollBarInfo.LargeChange; }
			}

			double System.Windows.Automation.Provider.IRangeValueProvider.Maximum
			{
				get { return this.ScrollBarInfo.Maximum; }
			}

			double System.Windows.Automation.Provider.IRangeValueProvider.Minimum
			{
				get { return this.ScrollBarInfo.Minimum; }
			}

			void System.Windows.Automation.Provider.IRangeValueProvider.SetValue(double value)
			{
				// Convert rounds the double to the nearest int, with halves going to the even
				// value. The Value setter then throws if the result lies outside Minimum..Maximum
				// and raises ValueChanged, but no Scroll event is raised.
				int newValue = System.Convert.ToInt32(value, CultureInfo.CurrentCulture);
				this.ScrollBarInfo.Value = newValue;
			}

			double System.Windows.Automation.Provider.IRangeValueProvider.SmallChange
			{
				get { return this.ScrollBarInfo.SmallChange; }
			}

			double System.Windows.Automation.Provider.IRangeValueProvider.Value
			{
				get { return this.ScrollBarInfo.Value; }
			}

			#endregion

			#region IAutomationProviderFromPoint Members

			System.Windows.Automation.Provider.IRawElementProviderFragment IAutomationProviderFromPoint.AutomationProviderFromPoint(System.Drawing.Point clientPoint)
			{
				// Hit testing starts at the scroll bar element. Null is returned when there is no
				// element, no element under the point, or the hit element is not one of the parts.
				UIElement scrollBarElement = ScrollBarElement;
				if (scrollBarElement == null)
					return null;

				UIElement descendantElement = scrollBarElement.ElementFromPoint(clientPoint);
				if (descendantElement != null)
					return GetElementProviderFromUIElement(descendantElement);

				return null;
			}

			#endregion
		}

		#endregion ScrollBarInfoUIAutomationProvider


		#region ScrollPatternProviderBase

		/// <summary>
		/// A base class used to implement <see cref="System.Windows.Automation.Provider.IScrollProvider"/> for controls that
		/// have a <see cref="ScrollBarInfo"/> object.
		/// </summary>
		public abstract class ScrollPatternProviderBase : System.Windows.Automation.Provider.IScrollProvider
		{
			#region Member Variables

			/// <summary>
			/// Either info may be null, in which case that axis reports as not scrollable.
			/// </summary>
			private ScrollBarInfo horizontalScrollBarInfo;
			private ScrollBarInfo verticalScrollBarInfo;

			#endregion Member Variables

			#region Constructor

			/// <summary>
			/// Initializes a new instance of the <see cref="ScrollPatternProviderBase"/> class.
			/// </summary>
			/// <param name="horizontalScrollBarInfo">Object containing horizontal scrolling information.</param>
			/// <param name="verticalScrollBarInfo">Object containing vertical scrolling information.</param>
			public ScrollPatternProviderBase(ScrollBarInfo horizontalScrollBarInfo, ScrollBarInfo verticalScrollBarInfo)
			{
				this.horizontalScrollBarInfo = horizontalScrollBarInfo;
				this.verticalScrollBarInfo = verticalScrollBarInfo;
			}

			#endregion Constructor

			#region Abstract Methods

			/// <summary>
			/// When implemented on a derived class, returns the vertical property value that specifies the current view size.
			/// </summary>
			/// <returns>The size of the current view.</returns>
			protected abstract double GetVisibleRangeVertical();
			
			/// <summary>
			/// When implemented on a derived class, returns the horizontal property value that specifies the current view size.
			/// </summary>
			/// <returns>The size of the current view.</returns>
			protected abstract double GetVisibleRangeHorizontal();
			
			/// <summary>
			/// When implemented on a derived class, performs the scroll operation.
			/// </summary>
			/// <param name="horizontalScrollBarAction"></param>
			/// <param name="verticalScrollBarAction"></param>
			protected abstract void Scroll(System.Nullable<ScrollBarAction> horizontalScrollBarAction, System.Nullable<ScrollBarAction> verticalScrollBarAction);
			
			/// <summary>
			/// When implemented on a derived class, sets the horizontal and vertical positions of the scrollbar.
			/// </summary>
			/// <param name="newHorizontalPosition">The new horizontal position.</param>
			/// <param name="newVerticalPosition">The new vertical position.</param>
			protected abstract void SetScrollValue(int newHorizontalPosition, int newVerticalPosition);
			#endregion Abstract Methods

			#region Methods

			#region Private Methods

			/// <summary>
			/// Uses Enabled rather than EnabledResolved, so AutoDisable does not affect
			/// scrollability here.
			/// </summary>
			private static bool IsScrollable(ScrollBarInfo scrollBarInfo)
			{
				return scrollBarInfo != null && scrollBarInfo.Enabled;
			}

			private bool IsHorizontallyScrollable
			{
				get { return IsScrollable(this.horizontalScrollBarInfo); }
			}

			private bool IsVerticallyScrollable
			{
				get { return IsScrollable(this.verticalScrollBarInfo); }
			}

			private double GetHorizontalScrollPercent()
			{
				return this.horizontalScrollBarInfo.GetScrollPercent();
			}

			private double GetVerticalScrollPercent()
			{
				return this.verticalScrollBarInfo.GetScrollPercent();
			}

			/// <summary>
			/// NoAmount and unknown values become null, so the derived Scroll receives no action
			/// for that axis.
			/// </summary>
			private static System.Nullable<ScrollBarAction> GetScrollBarAction(System.Windows.Automation.ScrollAmount scrollAmount)
			{
				switch (scrollAmount)
				{
					case System.Windows.Automation.ScrollAmount.LargeDecrement:
						{
							return ScrollBarAction.LargeDecrement;
						}
					case System.Windows.Automation.ScrollAmount.LargeIncrement:
						{
							return ScrollBarAction.LargeIncrement;
						}
					case System.Windows.Automation.ScrollAmount.NoAmount:
						{
							return null;
						}
					case System.Windows.Automation.ScrollAmount.SmallDecrement:
						{
							return ScrollBarAction.SmallDecrement;
						}
					case System.Windows.Automation.ScrollAmount.SmallIncrement:
						{
							return ScrollBarAction.SmallIncrement;
						}
					default:
						{
							Debug.Fail(String.Concat("Unknown value: ", scrollAmount.ToString()));
							return null;
						}
				}
			}

			private int GetNewHorizontalScrollPosition(double percent)
			{
				return GetNewScrollPostion(this.horizontalScrollBarInfo, percent);
			}

			private int GetNewVerticalScrollPosition(double percent)
			{
				return GetNewScrollPostion(this.verticalScrollBarInfo, percent);
			}

			/// <summary>
			/// Converts a percent to a value between Minimum and MaximumDragValue, truncating
			/// toward zero; a null info gives 0. Example: Minimum 0, Maximum 100 and LargeChange 10
			/// give MaximumDragValue 91, so 50% yields 0 + 91 * 0.5 = 45.5, returned as 45.
			/// </summary>
			private static int GetNewScrollPostion(ScrollBarInfo scrollBarInfo, double percent)
			{
				if (scrollBarInfo == null)
					return 0;

				// The no-scroll value leaves this axis where it is.
				if (percent == ScrollPatternIdentifiers.NoScroll)
					return scrollBarInfo.Value;

				double maximum = scrollBarInfo.MaximumDragValue;
				double minimum = scrollBarInfo.Minimum;
				double range = maximum - minimum;

				double newPosition = minimum + range * (percent / 100);
				return (int)newPosition;
			}

			/// <summary>
			/// An axis that can't scroll reports a view of 100 percent.
			/// </summary>
			private double GetHorizontalViewSize()
			{
				if (this.IsHorizontallyScrollable == false)
					return 100;

				return GetViewSize(this.horizontalScrollBarInfo, this.GetVisibleRangeHorizontal());
			}

			private double GetVerticalViewSize()
			{
				if (this.IsVerticallyScrollable == false)
					return 100;

				return GetViewSize(this.verticalScrollBarInfo, this.GetVisibleRangeVertical());
			}

			/// <summary>
			/// The visible range as a percent of the drag range. Example: a visible range of 10
			/// with Minimum 0 and MaximumDragValue 91 gives 10 / 91 * 100, about 11.0.
			/// </summary>
			private static double GetViewSize(ScrollBarInfo scrollBarInfo, double visibleRange)
			{
				double maximum = scrollBarInfo.MaximumDragValue;
				double minimum = scrollBarInfo.Minimum;
				double range = maximum - minimum;

				return visibleRange / range * 100;
			}

			#endregion Private Methods

			#endregion Methods

			#region IScrollProvider Members

			double System.Windows.Automation.Provider.IScrollProvider.HorizontalScrollPercent
			{
				get
				{
					// Returns -1, the UI Automation no-scroll value, for an axis that can't
					// scroll. Otherwise it returns GetScrollPercent, which places Value between
					// Minimum and MaximumDragValue.
					if (this.IsHorizontallyScrollable == false)
						return -1;

					return this.GetHorizontalScrollPercent();
				}
			}

			double System.Windows.Automation.Provider.IScrollProvider.HorizontalViewSize
			{
				get { return this.GetHorizontalViewSize(); }
			}

			bool System.Windows.Automation.Provider.IScrollProvider.HorizontallyScrollable
			{
				get { return this.IsHorizontallyScrollable; }
			}

			void System.Windows.Automation.Provider.IScrollProvider.Scroll(System.Windows.Automation.ScrollAmount horizontalAmount, System.Windows.Automation.ScrollAmount verticalAmount)
			{
				System.Nullable<ScrollBarAction> horizontalAction = GetScrollBarAction(horizontalAmount);
				System.Nullable<ScrollBarAction> verticalAction = GetScrollBarAction(verticalAmount);

				// Both axes are handed to the derived Scroll in one call, each of them possibly
				// null.
				this.Scroll(horizontalAction, verticalAction);
			}

			void System.Windows.Automation.Provider.IScrollProvider.SetScrollPercent(double horizontalPercent, double verticalPercent)
			{
				// Positions are computed for both axes first and then applied together by the
				// derived SetScrollValue.
				int newHorizontalPosition = this.GetNewHorizontalScrollPosition(horizontalPercent);
				int newVerticalPosition = this.GetNewVerticalScrollPosition(verticalPercent);

				this.SetScrollValue(newHorizontalPosition, newVerticalPosition);
			}

			double System.Windows.Automation.Provider.IScrollProvider.VerticalScrollPercent
			{
				get
				{
					if (this.IsVerticallyScrollable == false)
						return -1;

					return this.GetVerticalScrollPercent();
				}
			}

			double System.Windows.Automation.Provider.IScrollProvider.VerticalViewSize
			{
				get { return this.GetVerticalViewSize(); }
			}

			bool System.Windows.Automation.Provider.IScrollProvider.VerticallyScrollable
			{
				get { return this.IsVerticallyScrollable; }
			}

			#endregion IScrollProvider
		}

		#endregion ScrollPatternProviderBase

	}
}
