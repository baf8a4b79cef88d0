/*
 * Exposes a ribbon to accessibility clients as a tree of nested accessible objects: a root, the
 * caption area, the caption buttons, the tab item area, the group area, and pager buttons for the
 * tab row and the group area. Each object keeps only its Ribbon, plus a button kind where it has
 * one, and reads live state from the ribbon's current UI elements on every call, so nothing goes
 * stale when the layout changes. Bounds convert element rectangles to screen coordinates through
 * the owning control. Parent and child links go back through accessibility properties on the
 * Ribbon. Most sideways moves are passed to Ribbon.Navigate with a RibbonAccessibleChildItem that
 * names the calling part.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;

namespace Infragistics.Win.UltraWinToolbars
{
	#region Ribbon
	public partial class Ribbon: SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer, INotificationBadgeSettingsOwner, IProvideUIAutomation
	{
		#region RibbonAccessibilityObject

		#region RibbonAccessibleObject

		/// <summary>
		/// Root of the ribbon's accessible tree. Its children sit in fixed slots chosen by index,
		/// and each slot comes from the ribbon or one of its parts, not from stored references.
		/// </summary>
		public class RibbonAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Members

			/// <summary>
			/// The owning ribbon. Every member reads it on demand, so the object reflects whatever
			/// state the ribbon is in at the moment of the call.
			/// </summary>
			private Ribbon ribbon;

			#endregion Private Members

			#region Constructor

			public RibbonAccessibleObject(Ribbon ribbon)
			{
				this.ribbon = ribbon;
			}

			#endregion Constructor

			#region Overrides

			#region Bounds

			public override Rectangle Bounds
			{
				get
				{
					// With no root UI element the ribbon has no on-screen area, and an empty
					// rectangle is reported instead of calling into a control.
					UIElement ribbonUIElement = this.ribbon.UIElement;
					if (ribbonUIElement == null)
						return Rectangle.Empty;

					// The element's Rect is in the hosting control's client coordinates.
					// Accessibility clients expect screen coordinates, so it is mapped through the
					// element's own control.
					return ribbonUIElement.Control.RectangleToScreen(ribbonUIElement.Rect);
				}
			}

			#endregion Bounds

			#region Description

			public override string Description
			{
				get
				{
					return this.ribbon.AccessibleDescription;
				}
			}

			#endregion Description

			#region GetChild

			/// <summary>
			/// The slot order here is the tree order clients see. Index 0 is the quick access
			/// toolbar and its quick customize tool follows at 1. The caption area and its
			/// minimize, maximize and close buttons take 2 to 5. The tab item area, the tab
			/// toolbar, the application menu button and the group area take 6 to 9. Any other
			/// index, including a negative one, returns null.
			/// </summary>
			public override AccessibleObject GetChild(int index)
			{
				switch (index)
				{
					case 0:
						return this.ribbon.QuickAccessToolbar.AccessibilityObject;
					case 1:
						return this.ribbon.QuickAccessToolbar.QuickCustomizeTool.AccessibilityObject;
					case 2:
						return this.ribbon.RibbonCaptionAreaAccessibilityObject;
					case 3:
						return this.ribbon.RibbonCaptionMinimizeButtonAccessibilityObject;
					case 4:
						return this.ribbon.RibbonCaptionMaximizeButtonAccessibilityObject;
					case 5:
						return this.ribbon.RibbonCaptionCloseButtonAccessibilityObject;
					case 6:
						return this.ribbon.RibbonTabItemAreaAccessibilityObject;
					case 7:
						return this.ribbon.TabItemToolbar.AccessibilityObject;
					case 8:
						return this.ribbon.ApplicationMenu.ApplicationMenuButtonAccessibilityObject;
					case 9:
						return this.ribbon.RibbonGroupAreaAccessibilityObject;
					case 10:
						// This slot is resolved on each call to whatever the toolbars manager
						// currently reports as focused. The object here can change between calls,
						// and it is the same lookup that GetFocused uses.
						return this.ribbon.ToolbarsManager.GetFocusedAccessibleObject();
					default:
						return null;
				}
			}

			#endregion Child

			#region GetChildCount
			/// <summary>
			/// A fixed count that does not depend on which parts are currently visible, so clients
			/// always walk the same number of slots.
			/// </summary>
			public override int GetChildCount()
			{
				return 10;
			}
			#endregion //GetChildCount

			#region GetFocused
			/// <summary>
			/// Passes focus queries straight to the toolbars manager, so focus is tracked in one
			/// place for the whole ribbon rather than per accessible object.
			/// </summary>
			public override AccessibleObject GetFocused()
			{
				return this.Ribbon.ToolbarsManager.GetFocusedAccessibleObject();
			}
			#endregion //GetFocused

			#region GetMarshallingControl
			/// <summary>
			/// Called when StartInvoke method is called to return the control that should be used to initialize it.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager toolbarsManager = this.ribbon.ToolbarsManager;

				// When the ribbon has no toolbars manager, there is no control for marshalling and
				// null is returned.
				if (toolbarsManager == null)
					return null;

				return toolbarsManager.DockWithinContainer;
			}
			#endregion //GetMarshallingControl

			#region Name

			public override string Name
			{
				get
				{
					// A name assigned through the setter takes priority. Only a null or empty
					// stored name falls back to the localized default, so clearing the name with
					// an empty string brings the default back.
					string rValue = base.Name;

					if (rValue != null && rValue.Length > 0)
						return rValue;

					return SR.GetString("AccessibleName_Ribbon");
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion Name

			#region Navigate

			/// <summary>
			/// Only first and last child are handled here. Every other direction returns null, so
			/// the root does not take part in sideways navigation between ribbon parts.
			/// </summary>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case AccessibleNavigation.FirstChild:
						return this.GetChild(0);

					case AccessibleNavigation.LastChild:
						int childCount = this.GetChildCount();
						// Last child is taken as count minus 1, so with 10 children this returns
						// index 9, the group area. The focused object at index 10 is never
						// reached this way.
						int index = childCount - 1;
						return this.GetChild(index);
				}

				return null;
			}

			#endregion Navigate

			#region Parent

			public override AccessibleObject Parent
			{
				get
				{
					// The parent is the control that hosts the ribbon. Without one, the root has
					// no parent in the tree.
					Control ribbonContainer = this.ribbon.RibbonContainer;
					if (ribbonContainer == null)
						return null;

					return ribbonContainer.AccessibilityObject;
				}
			}

			#endregion Parent

			#region Role

			/// <summary>
			/// Reported with the same page role as the group area below it, which sets it apart
			/// from the title bar and tab list roles of its other children.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.PropertyPage;
				}
			}

			#endregion Role

			#region State

			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;

					// Visibility follows the ribbon's resolved visibility, not just its own flag.
					// A ribbon hidden for any resolved reason is reported as invisible, and no
					// other state bits are ever set.
					if (!this.ribbon.VisibleResolved)
						states |= AccessibleStates.Invisible;

					return states;
				}
			}

			#endregion State

			#endregion Overrides

			#region Properties

			public Ribbon Ribbon
			{
				get
				{
					return this.ribbon;
				}
			}

			#endregion Properties
		}

		#endregion RibbonAccessibleObject

		#region RibbonCaptionAreaAccessibleObject

		/// <summary>
		/// Represents the caption strip. Its children are the ribbon's contextual tab groups, taken
		/// in collection order.
		/// </summary>
		public class RibbonCaptionAreaAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Members

			private Ribbon ribbon;

			#endregion Private Members

			#region Constructor

			public RibbonCaptionAreaAccessibleObject(Ribbon ribbon)
			{
				this.ribbon = ribbon;
			}

			#endregion Constructor

			#region Overrides

			#region Bounds
			/// <summary>
			/// The caption rectangle used includes the contextual tab group headers, so the
			/// reported area covers the children that this object exposes.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					// If the caption element is absent, the empty rectangle still goes through the
					// container below. The result is then a zero-size rectangle at the container's
					// screen origin, unless there is no container.
					Rectangle rect = Rectangle.Empty;

					RibbonCaptionAreaUIElement ribCaptionAreaElement = this.RibbonCaptionAreaUIElement;
					if (ribCaptionAreaElement != null)
						rect = ribCaptionAreaElement.captionAreaRectIncludingContextualTabGroups;

					Control ribbonContainer = this.ribbon.RibbonContainer;

					// A missing container returns Rectangle.Empty outright, whether or not the
					// caption element was found.
					if (ribbonContainer == null)
						return Rectangle.Empty;

					// The caption rectangle is taken to be relative to the ribbon container, so it
					// is mapped through that control rather than through the element's own
					// control.
					rect = ribbonContainer.RectangleToScreen(rect);
					return rect;
				}
			}
			#endregion //Bounds

			#region GetChild
			/// <summary>
			/// Indexes the contextual tab group collection directly with no range check of its own,
			/// so the index must lie between 0 and GetChildCount() - 1.
			/// </summary>
			public override AccessibleObject GetChild(int index)
			{
				return this.ribbon.ContextualTabGroups[index].ContextualTabGroupAccessibilityObject;
			}
			#endregion //GetChild	
    
			#region GetChildCount
			/// <summary>
			/// One child for each contextual tab group. The count is read from the collection
			/// field, while GetChild and Navigate read it through the ContextualTabGroups property.
			/// </summary>
			public override int GetChildCount()
			{
				int count = this.ribbon.contextualTabGroups.Count;

				return count;
			}
			#endregion //GetChildCount	

			#region GetMarshallingControl
			/// <summary>
			/// Called when StartInvoke method is called to return the control that should be used to initialize it.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager toolbarsManager = this.ribbon.ToolbarsManager;
				
				if (toolbarsManager == null)
					return null;

				return toolbarsManager.DockWithinContainer;
			}
			#endregion //GetMarshallingControl

			#region Name

			/// <summary>
			/// Falls back to the localized caption name only when no non-empty name has been stored
			/// through the setter.
			/// </summary>
			public override string Name
			{
				get
				{
					string rValue = base.Name;

					if (rValue != null && rValue.Length > 0)
						return rValue;

					return SR.GetString("AccessibleName_RibbonCaption");
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion Name

			#region Navigate
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					// Indexes the first contextual tab group directly, or gives null when there
					// is no group.
					case AccessibleNavigation.FirstChild:
						if (this.ribbon.ContextualTabGroups.Count == 0)
							return null;
						return this.ribbon.ContextualTabGroups[0].ContextualTabGroupAccessibilityObject;

					// With an empty collection, count - 1 is -1 and null is returned. With three
					// groups, index 2 gives the third group's accessible object.
					case AccessibleNavigation.LastChild:
						int count = this.ribbon.ContextualTabGroups.Count;
						int index = count - 1;
						if (index < 0)
							return null;
						return this.ribbon.ContextualTabGroups[index].ContextualTabGroupAccessibilityObject;

					// Every sideways move is passed to the ribbon, with RibbonCaption telling it
					// where in the ribbon's order the move starts.
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
						return this.ribbon.Navigate(RibbonAccessibleChildItem.RibbonCaption, navdir);
				}

				return null;
			}
			#endregion //Navigate

			#region Parent
			/// <summary>
			/// Always the ribbon's root accessible object, whatever control hosts the ribbon.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.ribbon.AccessibilityObject;
				}
			}
			#endregion //Parent

			#region Role
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.TitleBar;
				}
			}
			#endregion //Role

			#region State

			/// <summary>
			/// Reported invisible exactly when no caption UI element exists, for example when the
			/// ribbon is not currently drawing its own caption.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;

					if (this.RibbonCaptionAreaUIElement == null)
						states |= AccessibleStates.Invisible;

					return states;
				}
			}

			#endregion State

			#region Value

			/// <summary>
			/// The value is the window caption text. An explicitly set non-empty value wins over
			/// it; otherwise the text of the form hosting the toolbars manager is used.
			/// </summary>
			public override string Value
			{
				get
				{
					string rValue = base.Value;

					if (rValue != null && rValue.Length > 0)
						return rValue;

					// DockWithinContainer may be a control that is not a Form. Then there is no
					// window text to report, and the stored value is returned, which may be null
					// or empty.
					Form form = this.ribbon.ToolbarsManager.DockWithinContainer as Form;

					if (form == null)
						return rValue;

					return form.Text;
				}
				set
				{
					base.Value = value;
				}
			}

			#endregion Value

			#endregion Overrides

			#region Properties

			#region Private Properties

			#region RibbonCaptionAreaUIElement

			/// <summary>
			/// Looked up again on each access, so State and Bounds always see the element from the
			/// current layout, and null when there is none.
			/// </summary>
			private RibbonCaptionAreaUIElement RibbonCaptionAreaUIElement
			{
				get
				{
					return this.ribbon.GetRibbonElement(typeof(RibbonCaptionAreaUIElement)) as RibbonCaptionAreaUIElement;
				}
			}

			#endregion RibbonCaptionAreaUIElement

			#endregion Private Properties

			#endregion Properties
		}

		#endregion RibbonCaptionAreaAccessibleObject	

		#region RibbonCaptionButtonAccessibleObject

		/// <summary>
		/// One instance per caption button. The buttonType value selects the button, and the form's
		/// window state can change which SystemButtonId it currently stands for.
		/// </summary>
		public class RibbonCaptionButtonAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Members

			private Ribbon ribbon;
			/// <summary>
			/// Holds a system command value such as NativeMethods.SC_MINIMIZE, SC_MAXIMIZE,
			/// SC_CLOSE or SC_CONTEXTHELP, or 1 for the display options button. ButtonId turns it
			/// into a SystemButtonId.
			/// </summary>
			private int buttonType;

			#endregion Private Members

			#region Constructor

			public RibbonCaptionButtonAccessibleObject(Ribbon ribbon, int buttonType)
			{
				this.ribbon = ribbon;
				this.buttonType = buttonType;
			}

			#endregion Constructor

			#region Overrides

			#region Bounds
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;

					// The element is matched by the current ButtonId. After a minimize or maximize
					// button flips to Restore, the lookup asks for the Restore element.
					RibbonCaptionButtonUIElement ribCaptionButtonElement = this.RibbonCaptionButtonUIElement;

					if (ribCaptionButtonElement != null)
						rect = ribCaptionButtonElement.Rect;

					Control ribbonContainer = this.ribbon.RibbonContainer;

					// Without a container, Rectangle.Empty is returned even if the button element
					// was found, because its rectangle cannot be placed on screen.
					if (ribbonContainer == null)
						return Rectangle.Empty;

					rect = ribbonContainer.RectangleToScreen(rect);
					return rect;
				}
			}
			#endregion //Bounds

			#region DefaultAction
			public override string DefaultAction
			{
				get
				{					
					return SR.GetString("DefaultAction_RibbonCaptionButton");
				}
			}
			#endregion //DefaultAction	
    
			#region DoDefaultAction
			public override void DoDefaultAction()
			{
				// Clicking goes through the same ribbon handler the caption button uses, passing
				// the current ButtonId, so a maximize button on a maximized form acts as Restore.
				this.ribbon.OnFormCaptionButtonClicked(this.ButtonId);
			}
			#endregion //DoDefaultAction
    
			#region GetMarshallingControl
			/// <summary>
			/// Called when StartInvoke method is called to return the control that should be used to initialize it.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager toolbarsManager = this.ribbon.ToolbarsManager;
				
				if (toolbarsManager == null)
					return null;

				return toolbarsManager.DockWithinContainer;
			}
			#endregion //GetMarshallingControl

			#region Name

			public override string Name
			{
				get
				{
					string rValue = base.Name;

					if (rValue != null && rValue.Length > 0)
						return rValue;

					// The default name follows the live ButtonId rather than the fixed button
					// type, so screen readers hear "restore" once the form's state has changed.
					switch (this.ButtonId)
					{
						case SystemButtonId.Minimize:
							rValue = SR.GetString("AccessibleName_RibbonCaptionButtonMinimize");
							break;
						case SystemButtonId.Maximize:
							rValue = SR.GetString("AccessibleName_RibbonCaptionButtonMaximize");
							break;
						case SystemButtonId.Restore:
							// Restore alone cannot tell the two buttons apart. The original type
							// decides: the slot that was minimize gets the restore-up name, and
							// the slot that was maximize gets the restore-down name.
							switch (this.buttonType)
							{
								case NativeMethods.SC_MINIMIZE:
									rValue = SR.GetString("AccessibleName_RibbonCaptionButtonRestoreUp");
									break;
								case NativeMethods.SC_MAXIMIZE:
									rValue = SR.GetString("AccessibleName_RibbonCaptionButtonRestoreDown");
									break;
							}
							break;
						case SystemButtonId.Close:
							rValue = SR.GetString("AccessibleName_RibbonCaptionButtonClose");
							break;
						case SystemButtonId.ContextHelp:
							rValue = SR.GetString("AccessibleName_RibbonCaptionButtonContextHelp");
							break;
						case SystemButtonId.RibbonDisplayOptions:
							rValue = SR.GetString("AccessibleName_RibbonCaptionButtonDisplayOptions");
							break;
					}

					// If ButtonId matches none of the cases above, the stored base name is
					// returned unchanged, which may be null or empty.
					return rValue;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion Name

			#region Navigate

			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					// Caption buttons are leaves and never have children.
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						return null;

					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
						// Only the minimize, maximize and close buttons take part in sideways
						// navigation. The context help and display options buttons fall through to
						// the break and return null.
						switch (this.buttonType)
						{
							case NativeMethods.SC_MINIMIZE:
								return this.ribbon.Navigate(RibbonAccessibleChildItem.MinimizeButton, navdir);
							case NativeMethods.SC_MAXIMIZE:
								return this.ribbon.Navigate(RibbonAccessibleChildItem.MaximizeButton, navdir);
							case NativeMethods.SC_CLOSE:
								return this.ribbon.Navigate(RibbonAccessibleChildItem.CloseButton, navdir);
						}
						break;
				}

				return null;
			}

			#endregion Navigate

			#region Parent
			public override AccessibleObject Parent
			{
				get
				{
					return this.ribbon.AccessibilityObject;
				}
			}
			#endregion //Parent

			#region Role
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.PushButton;
				}
			}
			#endregion //Role

			#region State

			/// <summary>
			/// Invisible and Unavailable are exclusive. Invisible means no element was found;
			/// Unavailable requires an element that exists but is disabled.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;

					// RibbonCaptionButtonUIElement runs a new element lookup on each access, so
					// this getter may search up to three times.
					if (this.RibbonCaptionButtonUIElement == null)
						states |= AccessibleStates.Invisible;

					if (this.RibbonCaptionButtonUIElement != null && !this.RibbonCaptionButtonUIElement.Enabled)
						states |= AccessibleStates.Unavailable;

					return states;
				}
			}

			#endregion State

			#endregion Overrides

			#region Properties

			#region Private Properties

			#region RibbonCaptionButtonUIElement

			private RibbonCaptionButtonUIElement RibbonCaptionButtonUIElement
			{
				get
				{
					// The element is located by type together with the current ButtonId. The ID
					// therefore has to match how the caption element tags its buttons, or the
					// lookup returns null.
					return this.ribbon.GetRibbonElement(typeof(RibbonCaptionButtonUIElement), this.ButtonId) as RibbonCaptionButtonUIElement;
				}
			}

			#endregion RibbonCaptionButtonUIElement

			#endregion Private Properties

			#region Internal Properties

			#region ButtonId

			internal SystemButtonId ButtonId
			{
				get
				{
					// Maps the stored type to a SystemButtonId. For example, with buttonType
					// SC_MAXIMIZE and a maximized form the result is Restore; with the same type
					// and a normal form it is Maximize.
					switch (this.buttonType)
					{
						case NativeMethods.SC_MINIMIZE:
							// Only the minimize slot turns into Restore while the form is
							// minimized. A maximized form leaves this slot as Minimize.
							if (this.FormWindowState != FormWindowState.Minimized)
								return SystemButtonId.Minimize;
							return SystemButtonId.Restore;

						case NativeMethods.SC_MAXIMIZE:
							if (this.FormWindowState != FormWindowState.Maximized)
								return SystemButtonId.Maximize;
							return SystemButtonId.Restore;

						case NativeMethods.SC_CLOSE:
							return SystemButtonId.Close;

						case NativeMethods.SC_CONTEXTHELP:
							return SystemButtonId.ContextHelp;

						// Display options has no system command constant and uses buttonType 1.
						// That value must stay distinct from the SC_ values above.
						case 1:
							return SystemButtonId.RibbonDisplayOptions;
					}

					// An unrecognised type maps to the enum's default value. Name, Bounds and
					// DoDefaultAction then all work with that value.
					return default(SystemButtonId);
				}
			}

			#endregion ButtonId

			#endregion Internal Properties

			#region Private Properties

			#region ToolbarsManager

			private UltraToolbarsManager ToolbarsManager
			{
				get
				{
					return this.ribbon.ToolbarsManager;
				}
			}

			#endregion ToolbarsManager

			#region Form

			/// <summary>
			/// Null when there is no toolbars manager or when the manager is docked in a control
			/// that is not a Form.
			/// </summary>
			private Form Form
			{
				get
				{
					if (this.ToolbarsManager == null)
						return null;

					return this.ToolbarsManager.DockWithinContainer as Form;					
				}
			}

			#endregion Form

			#region FormWindowState

			private FormWindowState FormWindowState
			{
				get
				{
					// With no form, the state reads as Normal. Minimize and maximize buttons then
					// keep their plain IDs and never report Restore.
					if (this.Form == null)
						return FormWindowState.Normal;

					return this.Form.WindowState;
				}
			}

			#endregion //FormWindowState

			#endregion Private Properties



			#endregion Properties
		}

		#endregion RibbonCaptionButtonAccessibleObject

		#region RibbonTabItemAreaAccessibleObject

		/// <summary>
		/// Represents the tab row. Its children are the visible tabs in order, followed by two
		/// pager buttons, which are always counted even when they are not shown.
		/// </summary>
		public class RibbonTabItemAreaAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Members

			private Ribbon ribbon;

			#endregion Private Members

			#region Constructor

			public RibbonTabItemAreaAccessibleObject(Ribbon ribbon)
			{
				this.ribbon = ribbon;
			}

			#endregion Constructor

			#region Overrides

			#region Bounds
			/// <summary>
			/// A missing tab area element still yields a rectangle: a zero-size one at the
			/// container's screen origin. Only a missing container gives Rectangle.Empty.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;

					RibbonTabItemAreaUIElement ribbonTabItemAreaElement = this.RibbonTabItemAreaUIElement;

					if (ribbonTabItemAreaElement != null)
						rect = ribbonTabItemAreaElement.Rect;

					Control ribbonContainer = this.ribbon.RibbonContainer;

					if (ribbonContainer == null)
						return Rectangle.Empty;

					rect = ribbonContainer.RectangleToScreen(rect);
					return rect;
				}
			}
			#endregion //Bounds

			#region GetChild
			/// <summary>
			/// Children are laid out as visible tabs first, then the left pager button, then the
			/// right. For example, with 3 visible tabs, indexes 0 to 2 are tabs, 3 is the left
			/// pager, 4 is the right pager, and 5 or higher returns null.
			/// </summary>
			public override AccessibleObject GetChild(int index)
			{
				int count = 0;

				count = this.ribbon.Tabs.VisibleTabs.Count;

				if (index < count)
				{
                    // Each visible tab is reached through its ITabItem interface to get its
                    // accessible object.
                    ITabItem tabItem = this.ribbon.Tabs.VisibleTabs[index] as ITabItem;
					return tabItem.AccessibilityObject;
				}

				// Shifts the index past the tabs so the pager buttons can be tested from zero.
				// Index 3 with 3 tabs becomes 0, which is the left pager.
				index -= count;

				if (index == 0)
					return this.ribbon.RibbonTabPagerButtonLeftAccessibilityObject;

				// Index 4 with 3 tabs has become 0 here after the two subtractions, which selects
				// the right pager.
				index--;

				if (index == 0)
					return this.ribbon.RibbonTabPagerButtonRightAccessibilityObject;

				
				return null;
			}
			#endregion //GetChild

			#region GetChildCount
			public override int GetChildCount()
			{
				int count = 0;

				count += this.ribbon.Tabs.VisibleTabs.Count;
				// The two pager buttons are always counted. Even with no visible tabs there are 2
				// children, and State reports them invisible when they are not on screen.
				count += 2;

				return count;
			}
			#endregion //GetChildCount	
    
			#region GetMarshallingControl
			/// <summary>
			/// Called when StartInvoke method is called to return the control that should be used to initialize it.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager toolbarsManager = this.ribbon.ToolbarsManager;
				
				if (toolbarsManager == null)
					return null;

				return toolbarsManager.DockWithinContainer;
			}
			#endregion //GetMarshallingControl

			#region Name

			/// <summary>
			/// A stored non-empty name wins; otherwise the localized tabs name is used.
			/// </summary>
			public override string Name
			{
				get
				{
					string rValue = base.Name;

					if (rValue != null && rValue.Length > 0)
						return rValue;

					rValue = SR.GetString("AccessibleName_RibbonTabs");

					return rValue;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion Name

			#region Navigate
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case AccessibleNavigation.FirstChild:
						return this.GetChild(0);

					// Because the pager buttons always come last, this always lands on the right
					// pager button. With 3 tabs the count is 5 and index 4 is the right pager.
					case AccessibleNavigation.LastChild:
						int childCount = this.GetChildCount();
						int index = childCount - 1;
						return this.GetChild(index);

					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
						// Sideways moves are passed to the ribbon with RibbonTabItemArea as the
						// starting point.
						return this.ribbon.Navigate(RibbonAccessibleChildItem.RibbonTabItemArea, navdir);
				}

				return null;
			}
			#endregion //Navigate

			#region Parent
			public override AccessibleObject Parent
			{
				get
				{
					return this.ribbon.AccessibilityObject;
				}
			}
			#endregion //Parent

			#region Role
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.PageTabList;
				}
			}
			#endregion //Role

			#region State

			/// <summary>
			/// Invisible only when no tab item area element exists in the current layout.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;

					if (this.RibbonTabItemAreaUIElement == null)
						states |= AccessibleStates.Invisible;

					return states;
				}
			}

			#endregion State

			#endregion Overrides

			#region Properties

			#region Private Properties

			#region RibbonTabItemAreaUIElement

			/// <summary>
			/// Found again on every access, so the result follows layout changes.
			/// </summary>
			private RibbonTabItemAreaUIElement RibbonTabItemAreaUIElement
			{
				get
				{
					return this.ribbon.GetRibbonElement(typeof(RibbonTabItemAreaUIElement)) as RibbonTabItemAreaUIElement;
				}
			}

			#endregion RibbonTabItemAreaUIElement

			#endregion Private Properties

			#endregion Properties
		}

		#endregion RibbonTabItemAreaAccessibleObject		
    
		#region RibbonPagerButtonAccessibleObject

		/// <summary>
		/// Shared base for the left and right pager buttons. Subclasses decide where the button's
		/// UI element lives, where its parent is and how it moves to its siblings.
		/// </summary>
		public abstract class RibbonPagerButtonAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Members

			private Ribbon ribbon;
			/// <summary>
			/// Says which side this button scrolls toward. It picks the name, the description and
			/// the descendant element to look up.
			/// </summary>
			private ScrollButton scrollButton = ScrollButton.Left;

			#endregion Private Members

			#region Constructor

			public RibbonPagerButtonAccessibleObject(Ribbon ribbon, ScrollButton scrollButton)
			{
				this.ribbon = ribbon;
				this.scrollButton = scrollButton;
			}

			#endregion Constructor

			#region Overrides

			#region Bounds
			/// <summary>
			/// Uses the pager element's own control when the element exists. Otherwise it falls
			/// back to a zero-size rectangle at the ribbon container's screen origin.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;

					RibbonPagerButtonUIElement ribbonPagerButtonElement = this.RibbonPagerButtonUIElement;

					if (ribbonPagerButtonElement != null)
					{
						rect = ribbonPagerButtonElement.Rect;
						rect = ribbonPagerButtonElement.Control.RectangleToScreen(rect);
					}
					else
					{
						Control ribbonContainer = this.Ribbon.RibbonContainer;

						if (ribbonContainer == null)
							return Rectangle.Empty;

						// Rect is still Rectangle.Empty at this point, so only the screen position
						// of the container's origin is carried over.
						rect = ribbonContainer.RectangleToScreen(rect);
					}
					
					return rect;
				}
			}
			#endregion //Bounds

			#region DefaultAction
			public override string DefaultAction
			{
				get
				{
					return SR.GetString("DefaultAction_RibbonPagerButton");
				}
			}
			#endregion //DefaultAction	
    
			#region Description
			public override string Description
			{
				get
				{
					// Values other than Left and Right fall back to the base description.
					switch (this.scrollButton)
					{
						case ScrollButton.Left:
							return SR.GetString("AccessibleDescription_RibbonPagerButtonLeft");
						case ScrollButton.Right:
							return SR.GetString("AccessibleDescription_RibbonPagerButtonRight");
					}

					return base.Description;
				}
			}
			#endregion //Description	

			#region DoDefaultAction
			/// <summary>
			/// Acts only when the pager element exists and sits directly under a pager area
			/// element. The scroll is then passed to that pager area, the same route a mouse click
			/// on the button takes.
			/// </summary>
			public override void DoDefaultAction()
			{
				RibbonPagerButtonUIElement pagerButtonElement = this.RibbonPagerButtonUIElement;

				if (pagerButtonElement == null)
					return;

				RibbonPagerAreaUIElement pagerAreaElement = pagerButtonElement.Parent as RibbonPagerAreaUIElement;

				if (pagerAreaElement == null)
					return;

				// This reads the abstract element property again, which runs the subclass lookup a
				// second time.
				pagerAreaElement.ProcessScrollButtonClick(this.RibbonPagerButtonUIElement);
			}
			#endregion //DoDefaultAction
    
			#region GetMarshallingControl
			/// <summary>
			/// Called when StartInvoke method is called to return the control that should be used to initialize it.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager toolbarsManager = this.ribbon.ToolbarsManager;
				
				if (toolbarsManager == null)
					return null;

				return toolbarsManager.DockWithinContainer;
			}
			#endregion //GetMarshallingControl

			#region Name

			public override string Name
			{
				get
				{
					string rValue = base.Name;

					if (rValue != null && rValue.Length > 0)
						return rValue;

					// A value other than Left or Right leaves the stored base name, which may be
					// null or empty.
					switch (this.scrollButton)
					{
						case ScrollButton.Left:
							rValue = SR.GetString("AccessibleName_RibbonPagerButtonLeft");
							break;
						case ScrollButton.Right:
							rValue = SR.GetString("AccessibleName_RibbonPagerButtonRight");
							break;
					}

					return rValue;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion Name

			#region Role
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.PushButton;
				}
			}
			#endregion //Role

			#region State

			/// <summary>
			/// Invisible when the subclass finds no pager element, for example when the content
			/// fits and no paging is shown.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;

					if (this.RibbonPagerButtonUIElement == null)
						states |= AccessibleStates.Invisible;

					return states;
				}
			}

			#endregion State

			#endregion Overrides

			#region Properties

			#region Public Properties

			#region Ribbon

			public Ribbon Ribbon
			{
				get
				{
					return this.ribbon;
				}
			}

			#endregion Ribbon

			#region ScrollButton

			public ScrollButton ScrollButton
			{
				get
				{
					return this.scrollButton;
				}
			}

			#endregion ScrollButton
	
			#endregion Public Properties

			#region Protected Properties

			#region RibbonPagerButtonUIElement

			/// <summary>
			/// Each subclass finds the element in a different part of the tree. This property must
			/// return null rather than throw when the element is absent, because State and Bounds
			/// rely on that.
			/// </summary>
			protected abstract RibbonPagerButtonUIElement RibbonPagerButtonUIElement
			{
				get;
			}

			#endregion RibbonPagerButtonUIElement

			#endregion Protected Properties


			#endregion Properties
		}

		#endregion RibbonPagerButtonAccessibleObject
			
		#region RibbonTabPagerButtonAccessibleObject

		/// <summary>
		/// Pager buttons for the tab row. Their parent is the tab item area, and they navigate
		/// among the tabs and the other pager button.
		/// </summary>
		public class RibbonTabPagerButtonAccessibleObject : RibbonPagerButtonAccessibleObject
		{
			#region Constructor

			public RibbonTabPagerButtonAccessibleObject(Ribbon ribbon, ScrollButton scrollButton)
				: base(ribbon, scrollButton)
			{
			}

			#endregion Constructor

			#region Overrides

			#region Navigate
			/// <summary>
			/// Sideways order is: last visible tab, then left pager, then right pager. Up, Down and
			/// any other direction return null.
			/// </summary>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
						switch (this.ScrollButton)
						{
							case ScrollButton.Left:
							{
								// From the left pager, moving left lands on the last visible tab.
								// If there are no visible tabs, index is -1 and null is returned.
								int index = this.Ribbon.Tabs.VisibleTabs.Count - 1;

								if (index < 0)
									return null;

							ITabItem tabItem = this.Ribbon.Tabs.VisibleTabs[index] as ITabItem;

								if (tabItem == null)
									return null;

								return tabItem.AccessibilityObject;
							}
							// From the right pager, moving left or back goes to the left pager.
							case ScrollButton.Right:
								return this.Ribbon.RibbonTabPagerButtonLeftAccessibilityObject;
						}
						break;

					// Only the left pager can move right, to the right pager. The right pager is
					// the end of the row and falls through to null.
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
						switch (this.ScrollButton)
						{
							case ScrollButton.Left:
								return this.Ribbon.RibbonTabPagerButtonRightAccessibilityObject;
						}
						break;
				}

				return null;
			}
			#endregion //Navigate

			#region Parent
			/// <summary>
			/// Matches the tab item area's GetChild, which lists both tab pagers after the tabs.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.Ribbon.RibbonTabItemAreaAccessibilityObject;
				}
			}
			#endregion //Parent

			#endregion Overrides

			#region Properties

			#region Private Properties

			#region RibbonPagerButtonUIElement

			protected override RibbonPagerButtonUIElement RibbonPagerButtonUIElement
			{
				get
				{
					// Pager buttons are searched only inside the tab area element. If that element
					// is missing, the button counts as absent.
					RibbonTabAreaUIElement elem = this.Ribbon.GetRibbonElement(typeof(RibbonTabAreaUIElement)) as RibbonTabAreaUIElement;

					if (elem == null)
						return null;

					// The ScrollButton value is passed as context to the descendant search, so the
					// left and right buttons resolve to different elements.
					return elem.GetDescendant(typeof(RibbonPagerButtonUIElement), this.ScrollButton) as RibbonPagerButtonUIElement;
				}
			}

			#endregion RibbonPagerButtonUIElement

			#endregion Private Properties

			#endregion Properties			
		}

		#endregion RibbonTabPagerButtonAccessibleObject

		#region RibbonGroupAreaPagerButtonAccessibleObject

		/// <summary>
		/// Pager buttons for the group area of the selected tab. Their parent is the group area,
		/// and moving left from the left pager reaches the last group.
		/// </summary>
		public class RibbonGroupAreaPagerButtonAccessibleObject : RibbonPagerButtonAccessibleObject
		{
			#region Constructor

			public RibbonGroupAreaPagerButtonAccessibleObject(Ribbon ribbon, ScrollButton scrollButton)
				: base(ribbon, scrollButton)
			{
			}

			#endregion Constructor

			#region Overrides

			#region Navigate
			/// <summary>
			/// Sideways order is: last group of the selected tab, then left pager, then right
			/// pager. Up, Down and any other direction return null.
			/// </summary>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
						switch (this.ScrollButton)
						{
							case ScrollButton.Left:
							{
								// With no selected tab there are no groups to move to, so null is
								// returned.
								RibbonTab ribbonTab = this.Ribbon.SelectedTab;

								if (ribbonTab == null)
									return null;

								int index = ribbonTab.Groups.Count - 1;

								if (index < 0)
									return null;

								RibbonGroup ribbonGroup = ribbonTab.Groups[index];

								// A collapsed group is shown as a single button, so that button's
								// accessible object is returned. This matches what the group
								// area's GetChild exposes.
								if (ribbonGroup.Layout.IsCollapsed)
									return ribbonGroup.RibbonGroupButtonAccessiblilityObject;

								return ribbonGroup.RibbonGroupAccessiblilityObject;
							}
							// From the right pager, moving left or back returns the left pager.
							case ScrollButton.Right:
								return this.Ribbon.RibbonGroupAreaPagerButtonLeftAccessibilityObject;
						}
						break;

					// Only the left pager moves right, to the right pager. The right pager returns
					// null for Right and Next.
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
						switch (this.ScrollButton)
						{
							case ScrollButton.Left:
								return this.Ribbon.RibbonGroupAreaPagerButtonRightAccessibilityObject;
						}
						break;
				}

				return null;
			}
			#endregion //Navigate

			#region Parent
			/// <summary>
			/// Matches the group area's GetChild, which places both group pagers after the groups.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.Ribbon.RibbonGroupAreaAccessibilityObject;
				}
			}
			#endregion //Parent

			#endregion Overrides

			#region Properties

			#region Private Properties

			#region RibbonTabPageUIElement

			/// <summary>
			/// Finds the tab page element that holds the groups. Where it comes from depends on
			/// whether the ribbon is in the legacy minimized mode.
			/// </summary>
			private RibbonTabPageUIElement RibbonTabPageUIElement
			{
				get
				{
					// When not minimized, the tab page is part of the ribbon's own element tree.
					if (!this.Ribbon.IsMinimized_Legacy)
					{
						return this.Ribbon.GetRibbonElement(typeof(RibbonTabPageUIElement)) as RibbonTabPageUIElement;
					}
					else
					{
						// When minimized, the page is looked up through the toolbars manager,
						// keyed by the selected tab. This happens only when the ribbon reports the
						// tab page in view and a manager exists; otherwise null is returned.
						if (this.Ribbon.IsTabPageInView && this.Ribbon.ToolbarsManager != null)
						{
							return this.Ribbon.ToolbarsManager.GetUIElement(typeof(RibbonTabPageUIElement), this.Ribbon.SelectedTab) as RibbonTabPageUIElement;
						}
					}

					return null;
				}
			}

			#endregion RibbonTabPageUIElement

			#region RibbonPagerButtonUIElement

			protected override RibbonPagerButtonUIElement RibbonPagerButtonUIElement
			{
				get
				{
					RibbonTabPageUIElement pageElem = this.RibbonTabPageUIElement;

					if (pageElem == null)
						return null;

					// The pager is searched for inside the tab page, with ScrollButton as context
					// to pick left or right. A missing page means the button counts as absent.
					return pageElem.GetDescendant(typeof(RibbonPagerButtonUIElement), this.ScrollButton) as RibbonPagerButtonUIElement;
				}
			}

			#endregion RibbonPagerButtonUIElement

			#endregion Private Properties

			#endregion Properties			
		}

		#endregion RibbonGroupAreaPagerButtonAccessibleObject	
    
		#region RibbonGroupAreaAccessibleObject

		public partial class RibbonGroupAreaAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Members

			/// <summary>
			/// The ribbon whose selected tab supplies this area's groups. When the selected tab
			/// changes, the children, Name and Bounds change with it on the next call.
			/// </summary>
			private Ribbon ribbon;

			#endregion Private Members

			#region Constructor

			public RibbonGroupAreaAccessibleObject(Ribbon ribbon)
			{
				this.ribbon = ribbon;
			}

			#endregion Constructor

			#region Overrides

			#region Bounds
			/// <summary>
			/// Tab page rectangles are mapped through the page element's own control. Without a
			/// page, the fallback is a zero-size rectangle at the ribbon container's screen origin.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle retVal = Rectangle.Empty;
					RibbonTabPageUIElement ribbonTabPageElement = this.RibbonTabPageUIElement;

					if (ribbonTabPageElement != null)
					{
						retVal = ribbonTabPageElement.Rect;						
						retVal = ribbonTabPageElement.Control.RectangleToScreen( retVal );
					}
					else
					{
						Control ribbonContainer = this.ribbon.RibbonContainer;

						if (ribbonContainer == null)
							return Rectangle.Empty;

						retVal = ribbonContainer.RectangleToScreen(retVal);
					}

					return retVal;
				}
			}
			#endregion //Bounds

			#region GetChild
			/// <summary>
			/// Children are the groups of the selected tab, then the left pager, then the right.
			/// For example, with 4 groups, index 4 is the left pager and 5 is the right; with no
			/// selected tab, 0 and 1 are the pagers.
			/// </summary>
			public override AccessibleObject GetChild(int index)
			{
				int count = 0;

				// With no selected tab, count stays 0 and the index is passed unchanged to the
				// pager checks below.
				RibbonTab ribbonTab = this.ribbon.SelectedTab;

				if (ribbonTab != null)
				{
					count = ribbonTab.Groups.Count;

					if (index < count)
					{
						RibbonGroup ribbonGroup = ribbonTab.Groups[index];

						// Collapsed groups are exposed through their button object, as in the
						// pager's Navigate, so both paths return the same object for the same
						// group.
						if (ribbonGroup.Layout.IsCollapsed)
							return ribbonGroup.RibbonGroupButtonAccessiblilityObject;

						return ribbonGroup.RibbonGroupAccessiblilityObject;
					}

					// Moves the index past the groups. With 4 groups, index 5 becomes 1, and after
					// the decrement below it selects the right pager.
					index -= count;
				}

				if (index == 0)
					return this.ribbon.RibbonGroupAreaPagerButtonLeftAccessibilityObject;

				index--;

				if (index == 0)
					return this.ribbon.RibbonGroupAreaPagerButtonRightAccessibilityObject;

				return null;
			}
			#endregion //GetChild

			#region GetChildCount
			/// <summary>
			/// Counts the selected tab's groups, or zero if no tab is selected, plus the two pager
			/// buttons, whether or not they are currently shown.
			/// </summary>
			public override int GetChildCount()
			{
				int count = 0;

				if (this.ribbon.SelectedTab != null)
					count += this.ribbon.SelectedTab.Groups.Count;

				count += 2;

				return count;
			}
			#endregion //GetChildCount	
    
			#region GetMarshallingControl
			/// <summary>
			/// Called when StartInvoke method is called to return the control that should be used to initialize it.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				UltraToolbarsManager toolbarsManager = this.ribbon.ToolbarsManager;
				
				if (toolbarsManager == null)
					return null;

				return toolbarsManager.DockWithinContainer;
			}
			#endregion //GetMarshallingControl

			#region Name

			public override string Name
			{
				get
				{
					string rValue = base.Name;

					if (rValue != null && rValue.Length > 0)
						return rValue;

					// Without a stored name, the area takes the selected tab's caption. The
					// localized generic name is used only when no tab is selected.
					if (this.ribbon.SelectedTab != null)
						return this.ribbon.SelectedTab.Caption;

					return SR.GetString("AccessibleName_RibbonGroupArea");
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion Name

			#region Navigate
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch (navdir)
				{
					case AccessibleNavigation.FirstChild:
						return this.GetChild(0);

					case AccessibleNavigation.LastChild:
						// The pagers always come last, so this resolves to the right pager button.
						// With 4 groups the count is 6 and index 5 is the right pager.
						int childCount = this.GetChildCount();
						int index = childCount - 1;
						return this.GetChild(index);

					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
						// Sideways moves are passed to the ribbon with LowerRibbon as the starting
						// point.
						return this.ribbon.Navigate(RibbonAccessibleChildItem.LowerRibbon, navdir);
				}

				return null;
			}
			#endregion //Navigate

			#region Parent
			public override AccessibleObject Parent
			{
				get
				{
					return this.ribbon.AccessibilityObject;
				}
			}
			#endregion //Parent

			#region Role
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.PropertyPage;
				}
			}
			#endregion //Role

			#region State

			/// <summary>
			/// Invisible exactly when RibbonTabPageUIElement finds no page, which also covers a
			/// minimized ribbon whose tab page is not in view.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;

					if (this.RibbonTabPageUIElement == null)
						states |= AccessibleStates.Invisible;

					return states;
				}
			}

			#endregion State

			#endregion Overrides
		}

		#endregion RibbonGroupAreaAccessibleObject

		#endregion RibbonAccessibilityObject
	}

	#endregion Ribbon

}
