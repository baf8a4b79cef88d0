/*
 * Exposes a ScrollBarInfo to Windows Forms accessibility as a scroll bar object whose children are
 * its arrow buttons, min/max buttons, page areas and thumb. The outer ScrollBarAccessibleObject
 * answers for the whole bar and, through private index-based helpers, for each child.
 * ScrollBarItemAccessibleObject only keeps its parent and index and forwards every query to those
 * helpers. A child index is mapped to an ItemType through a cached table, which is rebuilt when
 * the resolved arrow style or min/max setting changes. The ItemType then picks the localized name,
 * role, action and the UI element searched for among the bar's descendants, so any query may find
 * no element and fall back to empty or invisible results.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Permissions;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using Infragistics.Shared;
using Microsoft.Win32;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinScrollBar
{
	public partial class ScrollBarInfo
	{
    #region ScrollBarAccessibleObject class.
    /// <summary>
	/// Encapsulated scroll bar accessibility object
	/// </summary>
	public class ScrollBarAccessibleObject : AccessibleObjectWrapper
	{
		#region ScrollBarItemAccessibleObject class.
		/// <summary>
		/// Class used to implement the accessibility object.
		/// </summary>
		internal class ScrollBarItemAccessibleObject : AccessibleObjectWrapper
		{
			/// <summary>
			/// The owning scroll bar object; every property of this item is resolved by calling
			/// back into it with the index.
			/// </summary>
			private ScrollBarAccessibleObject	parent;
			/// <summary>
			/// Position of this item among the bar's children. It is a key into the parent's
			/// item-type table, not an ItemType value, because the order of parts depends on the
			/// arrow style.
			/// </summary>
			private int							index;
			
			internal ScrollBarItemAccessibleObject( ScrollBarAccessibleObject parent, int index )
			{
				this.index = index;
				this.parent = parent;
			}

			/// <summary>
			/// Get the bounding box of this item of the scrollbar
			/// </summary>
			public override Rectangle Bounds 
			{ 
				// Screen rectangle of the item's UI element, or Rectangle.Empty when the element
				// can't be found or its control has no handle.
				get { return this.parent.GetBounds( this.index ); }
			}

			protected override Control GetMarshallingControl()
			{
				// Uses the scroll bar's marshalling control, so calls for an item are marshalled
				// the same way as calls for the bar.
				return this.parent.GetMarshallingControl();
			}
			
			/// <summary>
			/// Name of this item of the scrollbar
			/// </summary>
			public override string Name 
			{ 
				get 
				{ 
					string s = base.Name;

					// Only null falls through to the localized default for this item's part, so an
					// empty string set here is returned as is, unlike the bar's own Name.
					if ( s == null )
						s = this.parent.GetName( this.index );
							
					return s;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Gets the parent of this item of the scrollbar
			/// </summary>
			public override AccessibleObject Parent 
			{ 
				get 
				{ 
					// Returns the accessible object wrapped by the scroll bar, so clients see the
					// bar's public accessible object as the parent, not the wrapper.
					return this.parent.AccessibleObject; 
				}
			}

			/// <summary>
			/// Role of this item of the scrollbar
			/// </summary>
			public override AccessibleRole Role 
			{ 
				get 
				{ 
					// The thumb maps to Indicator; every other part, including an unknown type,
					// maps to PushButton.
					return this.parent.GetRole( this.index );
				}
			}

			/// <summary>
			/// Invoke the default action for this item of the scrollbar
			/// </summary>
			public override void DoDefaultAction() 
			{ 
				// Performs the part's scroll step and then ends the scroll; the thumb has no
				// action.
				this.parent.DoDefaultAction( this.index );
			}

			/// <summary>
			/// This item of the scrollbar has no children
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				// Items are leaves in the accessibility tree.
				return 0;
			}

			/// <summary>
			/// Navigate from this item of the scrollbar
			/// </summary>
			/// <param name="navdir"></param>
			/// <returns></returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				// Only previous/next moves along the bar's own axis reach a sibling; other
				// directions give null.
				return this.parent.Navigate( navdir, this.index );
			}

			/// <summary>
			/// Default action of this item of the scrollbar
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					// Null for the thumb, otherwise the localized push action text.
					return this.parent.GetDefaultAction( this.index );
				}
			}

			/// <summary>
			/// Description of this item of the scrollbar
			/// </summary>
			public override string Description 
			{ 
				get { return this.parent.GetDescription( this.index ); }
			}

			/// <summary>
			/// State of this item of the scrollbar
			/// </summary>
			public override AccessibleStates State
			{
				// Combines the bar's unavailable state with this part's own visibility, enabled
				// state and mouse state.
				get { return this.parent.GetState( this.index ); }
			}
		}
		#endregion
		
		#region ItemType enum.
		/// <summary>
		/// Kinds of parts a child index can map to. The numeric values are not child indexes;
		/// VerifyItemTypeCache decides the index order.
		/// </summary>
		private enum ItemType
		{
			Min = 0,
			Previous = 1,
			PreviousPage = 2,
			Thumb = 3,
			NextPage = 4,
			Next = 5,
			Max = 6
		}
		#endregion

		private ScrollBarInfo				scrollInfo;
		private AccessibleObject			parent;
		/// <summary>
		/// Child wrappers, filled lazily one per index, so repeated GetChild calls return the same
		/// object.
		/// </summary>
		private ScrollBarItemAccessibleObject[]	items;
		/// <summary>
		/// Index-to-part table built by VerifyItemTypeCache; it is only valid while hasMinMax and
		/// arrowStyle match the current resolved settings.
		/// </summary>
		private ItemType[]					itemTypes;
		/// <summary>
		/// The min/max setting and arrow style the itemTypes table was built for, compared on each
		/// lookup to detect a stale table.
		/// </summary>
		private bool						hasMinMax;
		private ScrollBarArrowStyle			arrowStyle;
		/// <summary>
		/// Element supplied at construction; it takes priority over the ScrollBarInfo's weakly
		/// referenced element.
		/// </summary>
		private UIElement					scrollBarElement;
		
		/// <summary>
		/// Initializes a new instance of the ScrollBarAccessibleObject class.
		/// </summary>
		/// <param name="scrollInfo"></param>
		/// <param name="parent"></param>
		public ScrollBarAccessibleObject( ScrollBarInfo scrollInfo, AccessibleObject parent ) : this( scrollInfo, parent, null )
		{
		}		
		
		/// <summary>
		/// Initializes a new instance of the ScrollBarAccessibleObject class.
		/// </summary>
		/// <param name="scrollInfo"></param>
		/// <param name="parent"></param>
		/// <param name="scrollBarElement"></param>
		public ScrollBarAccessibleObject( ScrollBarInfo scrollInfo, AccessibleObject parent, UIElement scrollBarElement)
		{
			this.scrollInfo = scrollInfo;
			this.parent = parent;
			this.scrollBarElement = scrollBarElement;
		}

		private UIElement ScrollBarElement
		{
			get
			{
				// Prefers the constructor's element; otherwise the ScrollBarInfo's weak reference,
				// which yields null once the element has been collected.
				if (this.scrollBarElement != null)
					return this.scrollBarElement;

				return this.scrollInfo.ScrollBarElement;
			}
		}

		/// <summary>
		/// Gets the bounding box on the screen of the scrollbar
		/// </summary>
		public override Rectangle Bounds 
		{ 
			get 
			{
				UIElement element = this.ScrollBarElement;
				
				if ( element == null )
					return Rectangle.Empty;

				Control control = element.Control;

				if ( control == null )
					return Rectangle.Empty;
				
				// Element rectangles are in the control's client coordinates, so they are
				// converted to screen coordinates.
				return control.RectangleToScreen( element.Rect );
			}
		}

		protected override Control GetMarshallingControl()
		{
			UIElement element = this.ScrollBarElement;
				
			// A disposed element can still be referenced, so its control is only used while the
			// element is live; otherwise the ScrollBarInfo's owning control is returned.
			if (element != null && element.Disposed == false)
				return element.Control;

			return this.scrollInfo.OwningControl;
		}
		/// <summary>
		/// Name of the scrollbar
		/// </summary>
		public override string Name 
		{ 
			get 
			{ 
				string name;

				name = base.Name;
				// Order of precedence: an explicitly set non-empty name, then
				// ScrollBarInfo.AccessibleName, then a localized default chosen by orientation.
				if ( name != null && name.Length > 0 )
					return name;

				if (this.scrollInfo.AccessibleName != null)
					return this.scrollInfo.AccessibleName;

				if ( this.scrollInfo.Orientation == Orientation.Vertical )
					return SR.GetString("AccessibleNameScrollbar_Vert");
				else
					return SR.GetString("AccessibleNameScrollbar_Horz");
			}
			set
			{
				base.Name = value;
			}
		}
		
		/// <summary>
		/// Navigate to an element found in the indicated direction.
		/// </summary>
		/// <param name="navdir"></param>
		/// <returns></returns>
		public override AccessibleObject Navigate( AccessibleNavigation navdir )
		{
			UIElement element = this.ScrollBarElement;
				
			// Moves between the bar and its siblings are delegated to the live UI element; moves
			// between children go through the private Navigate overload.
			if ( element != null && element.Disposed == false)
				return element.Navigate( navdir );

			return base.Navigate( navdir );
		}
		
		/// <summary>
		/// Gets the parent of the scrollbar
		/// </summary>
		public override AccessibleObject Parent 
		{ 
			get 
			{ 
				// An explicit parent from the constructor wins. Otherwise the parent element's
				// accessible object is used, or null when there is no element or no parent
				// element.
				if ( this.parent != null )
					return this.parent;

				UIElement element = this.ScrollBarElement;
				
				if ( element != null )
				{
					element = element.Parent;
					
					if ( element != null )
						return element.AccessibilityInstanceResolved;
				}

				return null;
			}
		}

		/// <summary>
		/// Role of the scrollbar
		/// </summary>
		public override AccessibleRole Role 
		{ 
			get 
			{ 
				return AccessibleRole.ScrollBar;
			}
		}

		/// <summary>
		/// State of the scrollbar
		/// </summary>
		public override AccessibleStates State 
		{ 
			get
			{
				AccessibleStates state = AccessibleStates.None;
				UIElement element = this.ScrollBarElement;
				// Invisible when there is no element or the element is clipped to zero size.
				if ( element == null || element.ClipRect.Size.IsEmpty )
				{
					state |= AccessibleStates.Invisible;
				}
				// Unavailable when either the resolved enabled state (which includes the
				// AutoDisable range check) or the element itself is disabled.
				if ( this.scrollInfo.EnabledResolved == false || (element != null && element.Enabled == false ))
				{
					state |= AccessibleStates.Unavailable;
				}
				if ( this.scrollInfo.ShowsFocus )
				{
					state |= AccessibleStates.Focusable;
					// Focused is only reported when focus cues are shown and the element's control
					// holds focus.
					if ( element != null && element.Control.Focused )
						state |= AccessibleStates.Focused;
				}
				return state;
			}
		}
			
		/// <summary>
		/// Description of the scrollbar
		/// </summary>
		public override string Description 
		{ 
			get 
			{ 
				// An explicit description wins; otherwise a localized text chosen by orientation.
				if (this.scrollInfo.AccessibleDescription != null)
					return this.scrollInfo.AccessibleDescription;

				if ( this.scrollInfo.Orientation == Orientation.Vertical )
				{
					return SR.GetString("AccessibleDescScrollbar_Vert");
				}
				else
				{
					return SR.GetString("AccessibleDescScrollbar_Horz");
				}
			}
		}
	
		/// <summary>
		/// Value of the scrollbar
		/// </summary>
		public override string Value
		{
			get
			{
				return this.scrollInfo.Value.ToString();
			}
			set
			{
				// Parsed with the current culture. A non-numeric string throws from Convert, and a
				// value outside Minimum..Maximum throws from the Value setter.
				int newValue = System.Convert.ToInt32( value, CultureInfo.CurrentCulture);
				this.scrollInfo.Value = newValue;
			}
		}

		/// <summary>
		/// Return an item of the scrollbar
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override AccessibleObject GetChild( int index )
		{
			// The array has room for 11 children, the largest count GetChildCount can return (3 +
			// 4 * 2).
			if ( this.items == null )

				// CAUTION: >>>>>  If you change the size of this array, be sure to change
				//		accordingly the value in the call to GetChildCount as well
				this.items = new ScrollBarItemAccessibleObject[ 11 ];

			// Indices outside the current count give null; wrappers are created on first request
			// and then reused.
			if ( index >= 0 && index < this.GetChildCount() )
			{			
				if ( this.items[ index ] == null )
					this.items[ index ] = new ScrollBarItemAccessibleObject( this, index );

				// Returns the wrapped accessible object, not the wrapper itself.
				return this.items[ index ].AccessibleObject;
			}

			return null;
		}
		
		/// <summary>
		/// Return the number of items of the scrollbar
		/// </summary>
		/// <returns></returns>
		public override int GetChildCount() 
		{
			// Always return at least three children
			// objects:
			//	M.1 - prior button
			//	M.2 - thumb
			//	M.3 - next button
			//
			// We will increment this count depending
			// upon the arrow style:
			//	
			//	a - ScrollBarArrowStyle.BothAtEachEnd
			//	M.4 - second prior button
			//	M.5 - second next button
			//
			//	b - ScrollBarLook.ShowMinMaxButtons == true (appears for both
			//			ScrollBarArrowStyle.BothAtEachEnd and Default
			//			ScrollBarArrowStyle.Add two more for this option)
			//	M.6 - min button
			//	M.7 - max button
			//
			int count = 3;

			ScrollBarLook look = this.scrollInfo.ScrollBarLook;

			if (look != null)
			{
				UIElement element = this.ScrollBarElement;

				Infragistics.Win.AppStyling.ComponentRole role = element == null ? null : element.GetComponentRole();

				ScrollBarArrowStyle arrowStyle = ScrollBarLook.GetScrollBarArrowStyleResolved(look, role);

				// Each button group adds two arrows, or four when min/max buttons are shown.
				// Example: OneAtEachEnd with min/max gives 3 + 4 = 7; BothAtEachEnd with min/max
				// gives 3 + 8 = 11; without min/max they give 5 and 7.
				int increment = ScrollBarLook.GetShowMinMaxButtonsResolved(look, role) ? 4 : 2;

				// Arrow styles not listed, such as None, add nothing, so the count stays at 3.
				switch(arrowStyle)
				{
					case ScrollBarArrowStyle.BothAtEachEnd:
						count += increment * 2;
						break;
					
					case ScrollBarArrowStyle.Default:
					case ScrollBarArrowStyle.BothAtLeftTop:
					case ScrollBarArrowStyle.BothAtRightBottom:
					case ScrollBarArrowStyle.OneAtEachEnd:
						count += increment;
						break;
				}
			}

			return count;
		}

		/// <summary>
		/// Builds the table mapping child index to part, in on-screen order for the resolved arrow
		/// style. Example: OneAtEachEnd with min/max gives Min, Previous, PreviousPage, Thumb,
		/// NextPage, Next, Max.
		/// </summary>
		private void VerifyItemTypeCache()
		{
			UIElement element = this.ScrollBarElement;

			Infragistics.Win.AppStyling.ComponentRole role = element == null ? null : element.GetComponentRole();

			ScrollBarArrowStyle style = ScrollBarLook.GetScrollBarArrowStyleResolved( 
                this.scrollInfo.ScrollBarLook, role );

			bool showMinMaxButtons = ScrollBarLook.GetShowMinMaxButtonsResolved( 
                this.scrollInfo.ScrollBarLook, role);

			// Returns early while the cached table still matches the current style and min/max
			// setting, so the table is only rebuilt after a look change.
			if (this.itemTypes != null && this.hasMinMax == showMinMaxButtons && this.arrowStyle == style)
				return;

			// Flags for whether a button group goes before the track, whether one goes after it,
			// and whether each group holds both directions. Styles not named in the switch,
			// including Default, keep the one-at-each-end layout.
			bool addedSmallIncrement = true, addLargeIncrement = true, moveMinValueToEnd = false;

			switch ( style )
			{
				case ScrollBarArrowStyle.None:
					addedSmallIncrement = addLargeIncrement = false;
					break;
					
				// Gives two full groups. Example with min/max: Min, Previous, Next, Max,
				// PreviousPage, Thumb, NextPage, Min, Previous, Next, Max, which is 11 entries.
				case ScrollBarArrowStyle.BothAtEachEnd:
					moveMinValueToEnd = true;
					break;
					
				// All buttons come before the track: Min, Previous, Next, Max, then the three
				// track parts.
				case ScrollBarArrowStyle.BothAtLeftTop:
					addedSmallIncrement = true;
					addLargeIncrement = false;
					moveMinValueToEnd = true;
					break;
					
				// The three track parts come first, followed by Min, Previous, Next, Max.
				case ScrollBarArrowStyle.BothAtRightBottom:
					moveMinValueToEnd = true;
					addedSmallIncrement = false;
					addLargeIncrement = true;
					break;
					
				case ScrollBarArrowStyle.OneAtEachEnd:
					break;
			}

            List<ItemType> list = new List<ItemType>(6);

			if ( addedSmallIncrement )
			{
				if (showMinMaxButtons)
					list.Add( ItemType.Min );

				list.Add( ItemType.Previous );

				if (moveMinValueToEnd)
				{
					list.Add(ItemType.Next);

					if (showMinMaxButtons)
						list.Add(ItemType.Max);
				}
			}

			// The two page areas and the thumb are present whatever the style.
			list.Add( ItemType.PreviousPage );
			list.Add( ItemType.Thumb );
			list.Add( ItemType.NextPage );

			if ( addLargeIncrement )
			{
				if ( moveMinValueToEnd )
				{
					if (showMinMaxButtons)
						list.Add(ItemType.Min);
					list.Add(ItemType.Previous);
				}

				list.Add( ItemType.Next);

				if (showMinMaxButtons)
					list.Add(ItemType.Max);
			}

            // The table and the settings it was built for are stored together, so the guard above
            // compares against the table actually in use.
            this.itemTypes = list.ToArray();
            this.arrowStyle  = style;
            this.hasMinMax = showMinMaxButtons;
				
		}
		/// <summary>
		/// An index above the child count gives the value -1, which callers handle in their default
		/// branches. Otherwise the table is refreshed first, so the lookup reflects the current
		/// style.
		/// </summary>
		private ItemType GetItemType( int index )
		{
			if ( index > this.GetChildCount() )
				return (ItemType)(-1);

			this.VerifyItemTypeCache();

			return this.itemTypes[ index ];			
		}

		private Rectangle GetBounds( int childIndex )
		{
			UIElement element = this.GetItemElement( childIndex );

			Control control = element != null ? element.Control : null;

			// A control without a handle can't map coordinates to the screen, so Rectangle.Empty
			// is returned.
			if ( control != null && control.IsHandleCreated )
				return control.RectangleToScreen( element.Rect );
			
			return Rectangle.Empty;
		}

		private string GetName( int childIndex )
		{
			bool isVert = this.scrollInfo.Orientation == Orientation.Vertical;
			// The orientation picks between the vertical and horizontal text for each part.
			switch ( this.GetItemType( childIndex ) )
			{
				case ItemType.Min:
                    return isVert ? SR.GetString("AccessibleNameScrollbarMin_Vert") : SR.GetString("AccessibleNameScrollbarMin_Horz");

				case ItemType.Previous:
                    return isVert ? SR.GetString("AccessibleNameScrollbarPrev_Vert") : SR.GetString("AccessibleNameScrollbarPrev_Horz");

				case ItemType.PreviousPage:
                    return isVert ? SR.GetString("AccessibleNameScrollbarPrevPage_Vert") : SR.GetString("AccessibleNameScrollbarPrevPage_Horz");

				case ItemType.Thumb:
                    return isVert ? SR.GetString("AccessibleNameScrollbarThumb_Vert") : SR.GetString("AccessibleNameScrollbarThumb_Horz");

				case ItemType.NextPage:
                    return isVert ? SR.GetString("AccessibleNameScrollbarNextPage_Vert") : SR.GetString("AccessibleNameScrollbarNextPage_Horz");

				case ItemType.Next:
                    return isVert ? SR.GetString("AccessibleNameScrollbarNext_Vert") : SR.GetString("AccessibleNameScrollbarNext_Horz");

				case ItemType.Max:
                    return isVert ? SR.GetString("AccessibleNameScrollbarMax_Vert") : SR.GetString("AccessibleNameScrollbarMax_Horz");

				default:
				{
					Debug.Fail("Unknown item type.");
					return null;
				}
			}
		}
		
		private AccessibleRole GetRole( int childIndex )
		{
			ItemType type = this.GetItemType( childIndex );

			return type == ItemType.Thumb
				? AccessibleRole.Indicator
				: AccessibleRole.PushButton;
		}
	
		/// <summary>
		/// Each button maps to a ScrollBarInfo action in the up/left or down/right direction,
		/// followed by EndScroll so a complete scroll sequence is raised. The thumb and unknown
		/// types do nothing.
		/// </summary>
		private void DoDefaultAction( int childIndex ) 
		{
			ScrollButton dir;
			ItemType type = this.GetItemType( childIndex );
			bool isVert = this.scrollInfo.Orientation == Orientation.Vertical;
			switch ( type )
			{
				// Min jumps to the first value and Max to the last value the thumb can reach, as
				// computed by MinMaxButtonPressed.
				case ItemType.Min:
					dir = isVert ? ScrollButton.Up : ScrollButton.Left;
					this.scrollInfo.MinMaxButtonPressed( dir );
					this.scrollInfo.EndScroll();
					break;
				
				case ItemType.Max:
					dir = isVert ? ScrollButton.Down : ScrollButton.Right;
					this.scrollInfo.MinMaxButtonPressed( dir );
					this.scrollInfo.EndScroll();
					break;
				
				case ItemType.Previous:
					dir = isVert ? ScrollButton.Up : ScrollButton.Left;
					this.scrollInfo.SmallIncrement( dir );
					this.scrollInfo.EndScroll();
					break;
				
				case ItemType.Next:
					dir = isVert ? ScrollButton.Down : ScrollButton.Right;
					this.scrollInfo.SmallIncrement( dir );
					this.scrollInfo.EndScroll();
					break;

				case ItemType.PreviousPage:
					dir = isVert ? ScrollButton.Up : ScrollButton.Left;
					this.scrollInfo.LargeIncrement( dir );
					this.scrollInfo.EndScroll();
					break;

				case ItemType.NextPage:
					dir = isVert ? ScrollButton.Down : ScrollButton.Right;
					this.scrollInfo.LargeIncrement( dir );
					this.scrollInfo.EndScroll();
					break;
			}
		}

		private AccessibleObject Navigate( AccessibleNavigation direction, int childIndex ) 
		{
			// Step of -1 or +1 in child index order.
			int first;
			switch ( direction )
			{
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Previous:
					first = -1;
					break;
				
				case AccessibleNavigation.Down:
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Next:
					first = 1;
					break;
				
				default:
					return null;
			}

			bool isVert = ( this.scrollInfo.Orientation == Orientation.Vertical );

			// Cross-axis directions lead nowhere: Left/Right on a vertical bar, Up/Down on a
			// horizontal one.
			if ( isVert )
			{
				if ( direction == AccessibleNavigation.Left || direction == AccessibleNavigation.Right )
					return null;
			}
			else
			{
				if ( direction == AccessibleNavigation.Up || direction == AccessibleNavigation.Down )
					return null;
			}

			// Example: Previous from index 0 gives newIndex -1, so null is returned; the first and
			// last children have no outer neighbour.
			int newIndex = childIndex + first;
			if (newIndex >= 0 && newIndex < this.GetChildCount())
			{
				return this.GetChild(newIndex);
			}

			return null;
		}

		private string GetDescription( int childIndex )
		{
			bool isVert = this.scrollInfo.Orientation == Orientation.Vertical;
			switch ( this.GetItemType( childIndex ) )
			{
				case ItemType.Min:
                    return isVert ? SR.GetString("AccessibleDescScrollbarMin_Vert") : SR.GetString("AccessibleDescScrollbarMin_Horz");

				case ItemType.Previous:
                    return isVert ? SR.GetString("AccessibleDescScrollbarPrev_Vert") : SR.GetString("AccessibleDescScrollbarPrev_Horz");

				case ItemType.PreviousPage:
                    return isVert ? SR.GetString("AccessibleDescScrollbarPrevPage_Vert") : SR.GetString("AccessibleDescScrollbarPrevPage_Horz");

				case ItemType.Thumb:
                    return isVert ? SR.GetString("AccessibleDescScrollbarThumb_Vert") : SR.GetString("AccessibleDescScrollbarThumb_Horz");

				case ItemType.NextPage:
                    return isVert ? SR.GetString("AccessibleDescScrollbarNextPage_Vert") : SR.GetString("AccessibleDescScrollbarNextPage_Horz");

				case ItemType.Next:
                    return isVert ? SR.GetString("AccessibleDescScrollbarNext_Vert") : SR.GetString("AccessibleDescScrollbarNext_Horz");

				case ItemType.Max:
                    return isVert ? SR.GetString("AccessibleDescScrollbarMax_Vert") : SR.GetString("AccessibleDescScrollbarMax_Horz");

				default:
				{
					Debug.Fail("Unknown item type.");
					return null;
				}
			}
		}

		private string GetDefaultAction( int childIndex )
		{
			ItemType type = this.GetItemType( childIndex );
			
			if ( type == ItemType.Thumb )
				return null;
			
			return SR.GetString("AccessibleActionPush");
		}

		/// <summary>
		/// Finds the UI element drawn for a child: the thumb descendant, a track sub-area for the
		/// page parts, or a button among the bar's direct children that matches the part's
		/// direction.
		/// </summary>
		private UIElement GetItemElement( int childIndex )
		{
			UIElement scrollbarElement = this.ScrollBarElement;
				
			if ( scrollbarElement == null )
				return null;

			ItemType type = this.GetItemType( childIndex );

			if ( type == ItemType.Thumb )
			{
				return scrollbarElement.GetDescendant( typeof( ScrollThumbUIElement ) );
			}
				
			ScrollButton button;
			bool isVert = this.scrollInfo.Orientation == Orientation.Vertical;
				
			// Parts on the next side use the Down/Right direction and the rest use Up/Left, chosen
			// by orientation.
			switch ( type )
			{
				case ItemType.NextPage:
				case ItemType.Next:
				case ItemType.Max:
					button = (ScrollButton)(isVert ? ScrollButton.Down : ScrollButton.Right);
					break;

				case ItemType.Min:
				case ItemType.Previous:
				case ItemType.PreviousPage:
				default:
					button = (ScrollButton)(isVert ? ScrollButton.Up : ScrollButton.Left);
					break;
			}

			// For the PreviousPage/NextPage elements we need to search
			// the track element for the actual ScrollTrackSubAreaUIElement
			// elements
			if (type == ItemType.PreviousPage || type == ItemType.NextPage)
			{
				ScrollTrackUIElement trackElement = scrollbarElement.GetDescendant(typeof(ScrollTrackUIElement)) as ScrollTrackUIElement;
				if (trackElement == null)
					return null;

				// The track holds a sub-area per direction, and the first one whose Direction
				// matches is the page area.
				foreach (UIElement childElement in trackElement.ChildElements)
				{
					ScrollTrackSubAreaUIElement subAreaElement = childElement as ScrollTrackSubAreaUIElement;
					if (subAreaElement != null && subAreaElement.Direction == button)
						return subAreaElement;
				}

				return null;
			}


			// With BothAtEachEnd there are two buttons per direction. For child indexes above 3
			// the first match is skipped, so the far-end button is returned; this.arrowStyle is
			// current because GetItemType just refreshed the cache. Example: index 8 (Previous at
			// the far end) skips the first Up/Left arrow.
			bool isLargestButtonFirst = childIndex > 3
				&& this.arrowStyle == ScrollBarArrowStyle.BothAtEachEnd;

			// Min/Max are matched against MinMaxButtonUIElement and arrows against
			// ScrollArrowUIElement; other button kinds are skipped.
			bool checkMinMaxButtons = type == ItemType.Min || type == ItemType.Max;
				
			foreach ( UIElement childElement in scrollbarElement.ChildElements )
			{
				if ( childElement is ButtonUIElementBase == false ) 
					continue;
					
				if ( checkMinMaxButtons )
				{
					MinMaxButtonUIElement minMaxButton = childElement as MinMaxButtonUIElement;
					if ( minMaxButton != null && minMaxButton.Direction == button )
					{
						if ( isLargestButtonFirst )
						{
							isLargestButtonFirst = false;
							continue;
						}
						else
							return minMaxButton;
					}
				}
				else 
				{
					ScrollArrowUIElement scrollArrowButton = childElement as ScrollArrowUIElement;
					if ( scrollArrowButton != null && scrollArrowButton.Direction == button )
					{
						if (isLargestButtonFirst)
						{
							isLargestButtonFirst = false;
						}
						else
							return scrollArrowButton;
					}
				}
			}

			return null;
		}

		
		/// <summary>
		/// Builds the part's state from the bar's Unavailable flag plus the part's own visibility,
		/// enabled state and mouse state.
		/// </summary>
		private AccessibleStates GetState( int childIndex )
		{
			AccessibleStates result = AccessibleStates.None;

			// first borrow some of the flags from the parent's state
			AccessibleStates parentState = this.State;

			// Only Unavailable is taken from the bar; its Invisible and Focused flags are not
			// copied.
			if ((parentState & AccessibleStates.Unavailable) != 0)
				result |= AccessibleStates.Unavailable;

			UIElement itemElement = this.GetItemElement(childIndex);
			// A part with no element or a zero clipped size is invisible; otherwise a disabled
			// element makes it unavailable.
			if (itemElement == null || itemElement.ClipRect.Size.IsEmpty)
			{
				result |= AccessibleStates.Invisible;
			}
			else if (itemElement != null && itemElement.Enabled == false)
			{
				result |= AccessibleStates.Unavailable;
			}

			// Don't continue testing if element is unavailable
			if ( (result & AccessibleStates.Unavailable) == 0 )
			{
				ItemType itemType = this.GetItemType(childIndex);

				// The thumb is reported as focused whenever the bar shows focus cues, without
				// checking which control holds focus.
				if (itemType == ItemType.Thumb && this.scrollInfo.ShowsFocus)
				{
					result |= AccessibleStates.Focused;
				}

				ButtonUIElementBase buttonElement = itemElement as ButtonUIElementBase;
				if (buttonElement != null)
				{
					// Pressed takes precedence over hot-tracked, so a button gets at most one of
					// the two.
					if (buttonElement.IsMouseDownAndOver)
						result |= AccessibleStates.Pressed;
					else
					if (buttonElement.IsMouseOver)
						result |= AccessibleStates.HotTracked;
				}
			}

			return result;
		}

    }
	#endregion ScrollBarAccessibleObject
	}
}
