/*
 * Exposes a popup gallery tool to UI Automation, raises its three gallery events and sizes its
 * drop down. When the in-ribbon preview is visible, the tool's automation stub reports four lazily
 * created children in a fixed order: a pane for the preview item area, then the scroll up, scroll
 * down and drop down buttons. Hit tests go from a UIElement to the matching provider through those
 * children. The pane rebuilds its per-item stubs whenever GalleryPreviewInfo reports that its
 * items, groups or filter changed. Event handlers are kept in the SharedProps event list, while
 * gallery settings live in a GalleryToolExtraSharedProps slot owned by the root tool.
 */
#region Using directives

using System;
using Infragistics.Shared;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win;
using System.Windows.Forms;
using System.Security;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared.Serialization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation;
using System.Windows.Automation;
using Infragistics.Win.AppStyling;
using System.Runtime.Serialization;
using Infragistics.Win.UIAutomation.Stubs;
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    #region PopupGalleryTool Class

    /// <summary>
    /// Represents a tool that is designed to present many items in a dropdown gallery. This is the class the underlies the gallery tools Office Ribbon Gallery.
    /// </summary>
	/// <exclude/>
	public partial class PopupGalleryTool : PopupMenuTool, ISerializable
    {		
		#region Sub Classes

		#region PopupGalleryToolUiaProviderStub
		/// <summary>
		/// Automation stub of the gallery tool. While the preview is shown it replaces the base
		/// children with the preview pane and its three buttons. Each of these is created on first
		/// use and then kept, so clients get the same provider object on every call.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public class PopupGalleryToolUiaProviderStub : PopupToolBase.PopupToolBaseUiaProviderStub
		{
			/// <summary>
			/// The tool is handed to the base stub, which keeps it as Tool; PopupGalleryTool reads
			/// it back with a cast.
			/// </summary>
			internal PopupGalleryToolUiaProviderStub(PopupGalleryTool tool)
				: base(tool)
			{
			}

			#region RibbonGalleryPreviewAreaUiaProviderStub
			/// <summary>
			/// Pane over the preview's item area. Its Context is the tool's GalleryPreviewInfo, and
			/// it has one child stub per item in PreviewInfo.Items, kept in the same order as that
			/// collection.
			/// </summary>
			internal class RibbonGalleryPreviewAreaUiaProviderStub : FragmentUIAProviderStubWithParent
			{
				#region Constructor
				internal RibbonGalleryPreviewAreaUiaProviderStub(GalleryPreviewInfo previewInfo, FragmentUIAProviderStub parent) : base(previewInfo, parent)
				{
				}
				#endregion // Constructor

				#region Private Vars

				/// <summary>
				/// Last-seen filter key and version numbers. SynchronizeList passes them by
				/// reference to HasPreviewInfoChanged, which decides whether the item stubs are
				/// rebuilt.
				/// </summary>
				private string filterKey;
				/// <summary>
				/// Stubs in the same order as PreviewInfo.Items; NavigateChildren depends on that
				/// order when it looks up siblings by index. Read it through ItemStubList so the
				/// list is synchronized first.
				/// </summary>
				private List<GalleryToolItem.GalleryToolItemUiaProviderStub> itemStubList;
				private int itemsVersion = int.MinValue;
				private int groupsVersion = int.MinValue;
				private int filterVersion = int.MinValue;

				#endregion // Private Vars

				#region Base Class Overrides

				#region CreateAutomationId
				/// <summary>
				/// The id is derived from the parent's id, for example "Gallery1" gives "Gallery1
				/// Items". A null parent id formats as empty, which gives " Items".
				/// </summary>
				protected override string CreateAutomationId()
				{
					string parentAutomationId = this.GetParent().GetPropertyValue(AutomationElementIdentifiers.AutomationIdProperty.Id) as string;
					return string.Format("{0} Items", parentAutomationId);
				}
				#endregion // CreateAutomationId

				#region GetBoundingRectangle
				
				/// <summary>
				/// The element rectangle is in its control's client coordinates, so it is converted
				/// to screen coordinates. The result is empty while the item-area element or its
				/// control cannot be found.
				/// </summary>
				public override Rectangle GetBoundingRectangle()
				{
					UIElement el = this.UIElement;

					if (el != null)
					{
						var control = el.Control;

						if (control != null)
							return control.RectangleToScreen(el.Rect);
					}

					return Rectangle.Empty;
				} 
				#endregion // GetBoundingRectangle

				#region GetControlType
				public override ControlType GetControlType()
				{
					return ControlType.Pane;
				} 
				#endregion // GetControlType

				#region GetFragmentRoot
				/// <summary>
				/// The root comes from the parent, so a pane without a parent has no root.
				/// </summary>
				public override IRawElementProviderFragmentRoot GetFragmentRoot()
				{
					var parent = this.GetParent();

					if (parent == null)
						return null;

					return parent.FragmentRoot;
				}
				#endregion // GetFragmentRoot

				#region GetIsEnabled
				/// <summary>
				/// The pane's enabled state follows the parent's IsEnabled value, unboxed as a
				/// bool; a pane without a parent reports disabled.
				/// </summary>
				protected override bool GetIsEnabled()
				{
					var parent = this.GetParent();

					if (parent == null)
						return false;

					return (bool)parent.GetPropertyValue(AutomationElementIdentifiers.IsEnabledProperty.Id);
				}
				#endregion // GetIsEnabled

				#region IsKeyboardFocusable
				/// <summary>
				/// The pane itself never takes keyboard focus.
				/// </summary>
				protected override bool GetIsKeyboardFocusable()
				{
					return false;
				}
				#endregion // IsKeyboardFocusable

				#region GetMarshallingControl
				protected override System.Windows.Forms.Control GetMarshallingControl()
				{
					return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
				}
				#endregion // GetMarshallingControl
				#endregion // Base Class Overrides

				#region IRawElementProviderFragment

				/// <summary>
				/// Reading ItemStubList synchronizes first, so the first child reflects the current
				/// items; an empty gallery has no children.
				/// </summary>
				public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
				{
					var stubList = this.ItemStubList;

					if (stubList.Count > 0)
						return stubList[0].Provider;

					return null;
				}

				/// <summary>
				/// With n stubs, the last child is at index n - 1. For example, 5 items give index
				/// 4.
				/// </summary>
				public override IRawElementProviderFragment GetLastChild()
				{
					var stubList = this.ItemStubList;

					int last = stubList.Count;

					if (last > 0)
						return stubList[last - 1].Provider;

					return null;
				}

				/// <summary>
				/// Sibling navigation looks up the child's item in PreviewInfo.Items and steps one
				/// index. For example, the item at index 2 goes to 3 when moving forward and to 1
				/// when moving back. Stepping before the first item or past the last, and any child
				/// that is not an item stub, falls to the base navigation.
				/// </summary>
				public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
				{
					if (childStub is GalleryToolItem.GalleryToolItemUiaProviderStub)
					{
						GalleryToolItem.GalleryToolItemUiaProviderStub itemStub = (GalleryToolItem.GalleryToolItemUiaProviderStub)childStub;

						GalleryToolItem item = itemStub.Item;

						int index = this.PreviewInfo.Items.IndexOf(item);

						index = forward ? index + 1 : index - 1;
							
						// The ItemStubList call synchronizes the list, so the field read right
						// after it holds the same refreshed stubs.
						if (index >= 0 && index < this.ItemStubList.Count)
							return this.itemStubList[index].Provider;
					}

					return base.NavigateChildren(childStub, forward);
				} 
				#endregion // IRawElementProviderFragment
                
				#region Internal Properties

				internal GalleryToolItemKeysCollection GalleryToolItemCollection { get { return this.PreviewInfo.Items; } }

				/// <summary>
				/// Null when the Context is not a GalleryPreviewInfo.
				/// </summary>
				private GalleryPreviewInfo PreviewInfo { get { return this.Context as GalleryPreviewInfo; } }

				#endregion // Internal Properties

				#region Private Properties

				#region ItemStubList
				/// <summary>
				/// Every read runs SynchronizeList, so callers never see stubs for items that have
				/// since changed. A read causes a rebuild only when the preview info reports a
				/// change.
				/// </summary>
				private List<GalleryToolItem.GalleryToolItemUiaProviderStub> ItemStubList
				{
					get
					{
						this.SynchronizeList();
						return this.itemStubList;
					}
				} 
				#endregion // ItemStubList

				#endregion // Private Properties

				#region Internal

				/// <summary>
				/// Finds the GalleryPreviewItemAreaUIElement under the tool's element through the
				/// parent gallery stub. It is null while the tool has no element.
				/// </summary>
				internal UIElement UIElement
				{
					get
					{
						PopupGalleryToolUiaProviderStub galleryToolStub = this.GetParentStub() as PopupGalleryToolUiaProviderStub;

						return galleryToolStub.GetChildUIElement(this.UIElementType, null);
					}
				}

				/// <summary>
				/// The same type also lets the parent stub decide, through GetAncestor, whether a
				/// hit-tested element lies inside the pane.
				/// </summary>
				internal Type UIElementType
				{
					get { return typeof(GalleryPreviewItemAreaUIElement); }
				}

				/// <summary>
				/// Asks the item for its element in the preview area of this gallery instance. The
				/// result is null when the parent is not a gallery stub.
				/// </summary>
				internal UIElement GetItemUIElement(GalleryToolItem item)
				{
					PopupGalleryToolUiaProviderStub galleryToolStub = this.GetParentStub() as PopupGalleryToolUiaProviderStub;						
					
					if (galleryToolStub != null)
					{
						return item.GetUIElement(galleryToolStub.PopupGalleryTool, null, GalleryArea.Preview); 
					}

					return null;
				}

				/// <summary>
				/// Walks up from the hit element to the enclosing preview item element, then
				/// searches the stubs one by one for that item. It returns null when the point is
				/// not on an item, and the parent then falls back to the pane's own provider.
				/// </summary>
				internal IRawElementProviderFragment GetProviderFromUIElement(UIElement elementAtPoint)
				{
					GalleryPreviewItemUIElement itemElement = elementAtPoint.GetAncestor(typeof(GalleryPreviewItemUIElement)) as GalleryPreviewItemUIElement;

					if (itemElement != null)
					{
						GalleryToolItem item = itemElement.Item;

						foreach (GalleryToolItem.GalleryToolItemUiaProviderStub itemStub in this.ItemStubList)
						{
							if (itemStub.Item == item)
								return itemStub.Provider;
						}
					}

					return null;
				}

				#endregion // Internal

				#region Private

				/// <summary>
				/// When the preview info reports a change, the whole list is cleared and recreated
				/// with this pane as parent, so providers handed out earlier are replaced by new
				/// objects. The capacity of Items.Count applies only when the list is first
				/// created.
				/// </summary>
				private void SynchronizeList()
				{
					GalleryPreviewInfo previewInfo = this.PreviewInfo;

					GalleryToolItemKeysCollection items = previewInfo.Items;

					if (previewInfo.HasPreviewInfoChanged(ref itemsVersion, ref groupsVersion, ref filterVersion, ref filterKey))
					{
						if (this.itemStubList == null)
							this.itemStubList = new List<GalleryToolItem.GalleryToolItemUiaProviderStub>(items.Count);

						this.itemStubList.Clear();

						foreach (GalleryToolItem item in items)
							this.itemStubList.Add(new GalleryToolItem.GalleryToolItemUiaProviderStub(item, true, this));
					}
				}

				#endregion // Private
			} 
			#endregion // RibbonGalleryPreviewAreaUiaProviderStub

			#region GalleryToolButtonUiaProviderStub
			/// <summary>
			/// Names the part a button stub stands for; the stub keeps it as its Context. Item has
			/// no case of its own in the button switches, so it gets the base defaults and does
			/// nothing when invoked.
			/// </summary>
			internal enum GalleryToolSubItemType
			{
				ScrollUp,
				ScrollDown,
				DropDown,
				Item
			}
			/// <summary>
			/// One class serves the preview's scroll up, scroll down and drop down buttons. The
			/// SubItemType in its Context picks the id, name, enabled state, element type and
			/// invoke action.
			/// </summary>
			internal class GalleryToolButtonUiaProviderStub : FragmentUIAProviderStubWithParent, IInvokeProvider
			{
				#region Constructor
				[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
				[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
				internal GalleryToolButtonUiaProviderStub(GalleryToolSubItemType itemType, FragmentUIAProviderStub parent) : base(itemType, parent) 
				{
					switch (itemType)
					{
						case GalleryToolSubItemType.ScrollUp:
						case GalleryToolSubItemType.ScrollDown:
						case GalleryToolSubItemType.DropDown:
							break;
					}
				}
				#endregion // Constructor

				#region Base Class Overrides

				#region CreateAutomationId
				/// <summary>
				/// The ids are fixed strings per button; Item falls back to the base id.
				/// </summary>
				protected override string CreateAutomationId()
				{
					switch (this.SubItemType)
					{
						case GalleryToolSubItemType.DropDown:
							return "DropDown";
						case GalleryToolSubItemType.ScrollUp:
							return "Scroll Up";
						case GalleryToolSubItemType.ScrollDown:
							return "Scroll Down";
						default:
							return base.CreateAutomationId();
					}
				}
				#endregion // CreateAutomationId

				#region GetBoundingRectangle
				
				/// <summary>
				/// Converts the button element's client rectangle to screen coordinates. The result
				/// is empty when no element of the button's type is found.
				/// </summary>
				public override Rectangle GetBoundingRectangle()
				{
					UIElement el = this.UIElement;

					if (el != null)
						return el.Control.RectangleToScreen(el.Rect);

					return Rectangle.Empty;
				} 
				#endregion // GetBoundingRectangle

				#region GetControlType
				public override ControlType GetControlType()
				{
					return ControlType.Button;
				} 
				#endregion // GetControlType

				#region GetDefaultName
				/// <summary>
				/// The names say "Row Up" and "Row Down" because each invoke moves the preview by
				/// exactly one row.
				/// </summary>
				protected internal override string GetDefaultName()
				{
					switch (this.SubItemType)
					{
						case GalleryToolSubItemType.DropDown:
							return "Drop Down";
						case GalleryToolSubItemType.ScrollUp:
							return "Row Up";
						case GalleryToolSubItemType.ScrollDown:
							return "Row Down";
						default:
							return base.GetDefaultName();
					}
				} 
				#endregion // GetDefaultName

				#region GetFragmentRoot
				/// <summary>
				/// The root is taken from the gallery stub, since the buttons are its direct
				/// children.
				/// </summary>
				public override IRawElementProviderFragmentRoot GetFragmentRoot()
				{
					return this.PopupGalleryToolStub.GetFragmentRoot(); 
				}
				#endregion // GetFragmentRoot

				#region GetIsEnabled
				/// <summary>
				/// The scroll buttons are enabled only while the preview can scroll in their
				/// direction, using the same checks that guard Invoke. The drop down button is
				/// always enabled.
				/// </summary>
				protected override bool GetIsEnabled()
				{
					switch (this.SubItemType)
					{
						case GalleryToolSubItemType.ScrollUp:
							return this.PopupGalleryToolStub.PopupGalleryTool.PreviewInfo.CanScrollUp;
						case GalleryToolSubItemType.ScrollDown:
							return this.PopupGalleryToolStub.PopupGalleryTool.PreviewInfo.CanScrollDown;
						default:
							return true;
					}
				}
				#endregion // GetIsEnabled

				#region IsKeyboardFocusable
				protected override bool GetIsKeyboardFocusable()
				{
					return false;
				}
				#endregion // IsKeyboardFocusable

				#region GetMarshallingControl
				protected override System.Windows.Forms.Control GetMarshallingControl()
				{
					return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
				}
				#endregion // GetMarshallingControl
				#endregion // Base Class Overrides
								
				#region Private Properties

				/// <summary>
				/// The parent is the gallery stub that created the button. SubItemType unboxes the
				/// enum that the constructor passed as Context.
				/// </summary>
				private PopupGalleryToolUiaProviderStub PopupGalleryToolStub { get { return this.GetParentStub() as PopupGalleryToolUiaProviderStub; } }
				private GalleryToolSubItemType SubItemType { get { return (GalleryToolSubItemType)this.Context; } }

				#endregion // Private Properties

				#region Internal

				/// <summary>
				/// Looks up the first descendant of the tool's element with the button's element
				/// type.
				/// </summary>
				private UIElement UIElement
				{
					get
					{
						return this.PopupGalleryToolStub.GetChildUIElement(this.UIElementType, null);
					}
				}

				/// <summary>
				/// Maps each button to its element class. Item maps to null. The parent's hit test
				/// also uses this type to match hit elements to buttons.
				/// </summary>
				internal Type UIElementType
				{
					get
					{
						switch (this.SubItemType)
						{
							case GalleryToolSubItemType.DropDown:
								return typeof(GalleryPreviewDropDownButtonUIElement);
							case GalleryToolSubItemType.ScrollDown:
								return typeof(GalleryPreviewScrollDownButtonUIElement);
							case GalleryToolSubItemType.ScrollUp:
								return typeof(GalleryPreviewScrollUpButtonUIElement);
						}

						return null;
					}
				}

				#endregion // Internal
				
				#region IInvokeProvider
				[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
				[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
				void IInvokeProvider.Invoke()
				{
					// Scrolling changes PreviewInfo.CurrentRow by one, and only when the matching
					// CanScroll check allows it, so the row never moves past either end. Drop down
					// opens the tool's popup, and Item does nothing.
					PopupGalleryTool tool = this.PopupGalleryToolStub.PopupGalleryTool;
					GalleryToolSubItemType subItemType = this.SubItemType;

					switch (subItemType)
					{
						case GalleryToolSubItemType.ScrollUp:
							if (tool.PreviewInfo.CanScrollUp)
								tool.PreviewInfo.CurrentRow--;
							break;
						case GalleryToolSubItemType.ScrollDown:
							if (tool.PreviewInfo.CanScrollDown)
								tool.PreviewInfo.CurrentRow++;
							break;
						case GalleryToolSubItemType.DropDown:	
							tool.DropDown();
							break;
					}
				}
				#endregion // IInvokeProvider
			} 
			#endregion // GalleryToolButtonUiaProviderStub
			#region Base Class Overrides

			#region GetOrderedChildStubList
			/// <summary>
			/// While the preview is visible, the list order (pane, scroll up, scroll down, drop
			/// down) sets the sibling order seen by automation clients. Otherwise the popup tool's
			/// base children apply.
			/// </summary>
			protected override List<FragmentUIAProviderStub> GetOrderedChildStubList()
			{
				if (this.PopupGalleryTool.IsPreviewVisible)
				{
					return new List<FragmentUIAProviderStub>(4) { this.PreviewAreaStub, 
																	this.PreviewAreaScrollUpStub,
																	this.PreviewAreaScrollDownStub,
																	this.PreviewAreaDropDownStub};
				}

				return base.GetOrderedChildStubList();
			} 
			#endregion // GetOrderedChildStubList

			#region GetProviderFromUIElement
			/// <summary>
			/// Checks the buttons first, by whether the hit element has an ancestor of that
			/// button's element type; the pane fails the cast and is skipped in that loop. Next it
			/// checks the item area, where an item provider wins and the pane's own provider is the
			/// fallback. It returns null when the preview is hidden or the point hits none of these
			/// parts.
			/// </summary>
			internal override IRawElementProviderFragment GetProviderFromUIElement(UIElement elementUnderPoint)
			{
				
				if (this.PopupGalleryTool.IsPreviewVisible)
				{
					foreach (FragmentUIAProviderStub stub in this.GetOrderedChildStubList())
					{
						GalleryToolButtonUiaProviderStub buttonStub = stub as GalleryToolButtonUiaProviderStub;

						if (buttonStub != null && elementUnderPoint.GetAncestor(buttonStub.UIElementType) != null)
							return buttonStub.Provider;
					}

					if (elementUnderPoint.GetAncestor(this.PreviewAreaStub.UIElementType) != null)
					{
						IRawElementProviderFragment provider = this.PreviewAreaStub.GetProviderFromUIElement(elementUnderPoint);

						if (provider == null)
							return this.PreviewAreaStub.Provider;

						return provider;
					}
				}
				
				return null;
			} 
			#endregion // GetProviderFromUIElement
			#endregion // Base Class Overrides

			#region Private Properties

			#region PopupGalleryTool
			/// <summary>
			/// Null if the tool held by the base stub is not a PopupGalleryTool.
			/// </summary>
			internal PopupGalleryTool PopupGalleryTool { get { return this.Tool as PopupGalleryTool; } }
			#endregion // PopupGalleryTool

			#region PreviewAreaStub
			/// <summary>
			/// Created on first use with the tool's PreviewInfo as context and then kept, so the
			/// pane's provider stays the same object.
			/// </summary>
			private RibbonGalleryPreviewAreaUiaProviderStub previewAreaStub;
			private RibbonGalleryPreviewAreaUiaProviderStub PreviewAreaStub
			{
				get
				{
					if (this.previewAreaStub == null)
					{
						this.previewAreaStub = new RibbonGalleryPreviewAreaUiaProviderStub(this.PopupGalleryTool.PreviewInfo, this); 
					}

					return this.previewAreaStub;
				}
			} 
			#endregion // PreviewAreaStub

			#region PreviewAreaDropDownStub
			/// <summary>
			/// Created on first use and then kept; each button type has exactly one stub.
			/// </summary>
			private GalleryToolButtonUiaProviderStub dropDownButtonStub;
			private FragmentUIAProviderStub PreviewAreaDropDownStub
			{
				get
				{
					if (this.dropDownButtonStub == null)
						this.dropDownButtonStub =
							new GalleryToolButtonUiaProviderStub(GalleryToolSubItemType.DropDown, this); 

					return this.dropDownButtonStub;
				}
			} 
			#endregion // PreviewAreaDropDownStub

			#region PreviewAreaScrollDownStub
			private GalleryToolButtonUiaProviderStub scrollDownButtonStub;
			private FragmentUIAProviderStub PreviewAreaScrollDownStub
			{
				get
				{
					if (this.scrollDownButtonStub == null)
						this.scrollDownButtonStub =
							new GalleryToolButtonUiaProviderStub(GalleryToolSubItemType.ScrollDown, this); 

					return this.scrollDownButtonStub;
				}
			} 
			#endregion // PreviewAreaScrollDownStub

			#region PreviewAreaScrollUpStub
			private GalleryToolButtonUiaProviderStub scrollUpButtonStub;
			private FragmentUIAProviderStub PreviewAreaScrollUpStub
			{
				get
				{
					if (this.scrollUpButtonStub == null)
						this.scrollUpButtonStub =
							new GalleryToolButtonUiaProviderStub(GalleryToolSubItemType.ScrollUp, this); 

					return this.scrollUpButtonStub;
				}
			} 
			#endregion // PreviewAreaScrollUpStub

			#endregion // Private Properties

			#region Internal

			/// <summary>
			/// Searches the tool's element tree for the first descendant of the given type and
			/// context. It returns null when the tool currently has no element.
			/// </summary>
			internal UIElement GetChildUIElement(Type uiElementType, object context)
			{
				UIElement el = this.Tool.UIElement;

				if (el != null)
					return el.GetDescendant(uiElementType, context);

				return null;
			}

			#endregion // Internal
		} 
		#endregion // PopupGalleryToolUiaProviderStub

		#endregion // Sub Classes
        #region Static Fields
        /// <summary>
        /// Object identities used as keys in the SharedProps event list, so each event's handlers
        /// are stored apart from the others.
        /// </summary>
        internal static readonly Object GALLERYTOOLEVENT_GALLERYTOOLACTIVEITEMCHANGE = new Object();
		internal static readonly Object GALLERYTOOLEVENT_GALLERYTOOLFILTERCHANGE = new Object();
		internal static readonly Object GALLERYTOOLEVENT_GALLERYTOOLITEMCLICK = new Object();
		private static readonly System.Drawing.Size DEFAULT_ITEMSIZEINDROPDOWN = Size.Empty;
		private static readonly System.Drawing.Size DEFAULT_ITEMSIZEINPREVIEW = Size.Empty;
		#endregion //Static Fields

		#region Events

		#region GalleryToolActiveItemChange
		/// <summary>
		/// Occurs when the active item of the gallery changes.
		/// </summary>
		[LocalizedDescription("LD_PopupGalleryTool_E_GalleryToolActiveItemChange")]
		public event GalleryToolItemEventHandler GalleryToolActiveItemChange
		{
			// Handlers live on SharedProps rather than on this instance. When SharedProps is null,
			// adding or removing a handler does nothing.
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler(GALLERYTOOLEVENT_GALLERYTOOLACTIVEITEMCHANGE, value);
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler(GALLERYTOOLEVENT_GALLERYTOOLACTIVEITEMCHANGE, value);
			}
		}
		#endregion // GalleryToolActiveItemChange

		#region GalleryToolFilterChange
		/// <summary>
		/// Occurs when the filter of the gallery changes.
		/// </summary>
		[LocalizedDescription("LD_PopupGalleryTool_E_GalleryToolFilterChange")]
		public event GalleryToolFilterChangeEventHandler GalleryToolFilterChange
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler(GALLERYTOOLEVENT_GALLERYTOOLFILTERCHANGE, value);
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler(GALLERYTOOLEVENT_GALLERYTOOLFILTERCHANGE, value);
			}
		}
		#endregion // GalleryToolFilterChange

		#region GalleryToolItemClick
		/// <summary>
		/// Occurs when an item of the gallery is clicked.
		/// </summary>
		[LocalizedDescription("LD_PopupGalleryTool_E_GalleryToolItemClick")]
		public event GalleryToolItemEventHandler GalleryToolItemClick
		{
			add
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.AddHandler(GALLERYTOOLEVENT_GALLERYTOOLITEMCLICK, value);
			}
			remove
			{
				if (this.SharedProps != null)
					this.SharedProps.Events.RemoveHandler(GALLERYTOOLEVENT_GALLERYTOOLITEMCLICK, value);
			}
		}
		#endregion // GalleryToolItemClick

		#endregion // Events

		#region Event Methods

		#region OnGalleryToolActiveItemChange
		/// <summary>
		/// Raises the <see cref="GalleryToolActiveItemChange"/> event.
		/// </summary>
		protected internal virtual void OnGalleryToolActiveItemChange(GalleryToolItemEventArgs e)
		{
			// A null argument throws ArgumentException with a localized message. The HasEvents
			// check avoids reading the event list when nothing was ever added. Handlers run
			// synchronously with this tool as sender.
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			if (this.SharedProps != null && this.SharedProps.HasEvents)
			{
				GalleryToolItemEventHandler handler = (GalleryToolItemEventHandler)this.SharedProps.Events[GALLERYTOOLEVENT_GALLERYTOOLACTIVEITEMCHANGE];

				if (handler != null)
					handler(this, e);
			}
		}
		#endregion // OnGalleryToolActiveItemChange

		#region OnGalleryToolFilterChange
		/// <summary>
		/// Raises the <see cref="GalleryToolFilterChange"/> event.
		/// </summary>
		protected internal virtual void OnGalleryToolFilterChange(GalleryToolFilterChangeEventArgs e)
		{
			// Same pattern as the active-item event, using the filter-change key and handler type.
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			if (this.SharedProps != null && this.SharedProps.HasEvents)
			{
				GalleryToolFilterChangeEventHandler handler = (GalleryToolFilterChangeEventHandler)this.SharedProps.Events[GALLERYTOOLEVENT_GALLERYTOOLFILTERCHANGE];

				if (handler != null)
					handler(this, e);
			}
		}
		#endregion // OnGalleryToolFilterChange

		#region OnGalleryToolItemClick
		/// <summary>
		/// Raises the <see cref="GalleryToolItemClick"/> event.
		/// </summary>
		protected internal virtual void OnGalleryToolItemClick(GalleryToolItemEventArgs e)
		{
			// Same pattern again, using the item-click key.
			if (e == null)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_95"));

			if (this.SharedProps != null && this.SharedProps.HasEvents)
			{
				GalleryToolItemEventHandler handler = (GalleryToolItemEventHandler)this.SharedProps.Events[GALLERYTOOLEVENT_GALLERYTOOLITEMCLICK];

				if (handler != null)
					handler(this, e);
			}
		}
		#endregion // OnGalleryToolItemClick

		#endregion // Event Methods

		#region Properties

		#region ExtraSharedPropsCount
		/// <summary>
		/// Returns the number of extra shared props objects used by this tool.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int ExtraSharedPropsCount
		{
			// Reserves one slot after the base class's slots, at index base.ExtraSharedPropsCount.
			// For example, if the base uses 2, the gallery's slot is index 2.
			get { return base.ExtraSharedPropsCount + 1; }
		}
		#endregion // ExtraSharedPropsCount

		#region ExtraSharedProps
		/// <summary>
		/// Created on first use in the gallery's slot. Its owner is the root tool when the shared
		/// props have one, and this tool otherwise.
		/// </summary>
		private GalleryToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				GalleryToolExtraSharedProps extraProps = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as GalleryToolExtraSharedProps;

				if (extraProps == null)
				{
					if (this.SharedProps.RootTool != null)
						extraProps = new GalleryToolExtraSharedProps(this.SharedProps.RootTool as PopupGalleryTool);
					else
						extraProps = new GalleryToolExtraSharedProps(this);

					this.SetExtraSharedProps(extraProps, base.ExtraSharedPropsCount);
				}

				return extraProps;
			}
		}
		#endregion // ExtraSharedProps

		#region SerializedProps
		// Values read by the deserialization constructor wait here until the shared props exist;
		// Initialize then moves them across.

		private GalleryToolExtraSharedProps SerializedProps
		{
			// Created on first use with this tool as owner, independent of the shared-props slot.
			get
			{
				if (this.serializedProps == null)
					this.serializedProps = new GalleryToolExtraSharedProps(this);

				return this.serializedProps;
			}
		}
		#endregion // SerializedProps

		#region SettingsOwner
		// The gallery whose extra shared props hold the settings: the root tool of an instance,
		// or the tool itself.
		internal PopupGalleryTool SettingsOwner
		{
			get
			{
				PopupGalleryTool rootTool = this.SharedProps.RootTool as PopupGalleryTool;

				return rootTool != null ? rootTool : this;
			}
		}
		#endregion // SettingsOwner

		#region PreviewInfo
		// The in-ribbon preview of this gallery instance: its visible rows and scroll position.
		internal GalleryPreviewInfo PreviewInfo
		{
			get
			{
				// Kept per instance rather than through SettingsOwner, so each instance has its
				// own scroll row.
				if (this.previewInfo == null)
					this.previewInfo = new GalleryPreviewInfo(this);

				return this.previewInfo;
			}
		}
		#endregion // PreviewInfo

		#region Elements and menu parts of the instance

		// The menu item that hosts the item area of the dropdown; created on first use.
		internal GalleryToolMenuItem ItemAreaMenuItem
		{
			// Created on first use; the setter can replace it.
			get
			{
				if (this.itemAreaMenuItem == null)
					this.itemAreaMenuItem = new GalleryToolMenuItem(this);

				return this.itemAreaMenuItem;
			}
			set { this.itemAreaMenuItem = value; }
		}

		// The element of the dropdown's item area; it registers itself when it is positioned.
		internal PopupGalleryMenuItemUIElement DropDownItemAreaUIElement
		{
			get { return this.dropDownItemAreaUIElement; }
			set { this.dropDownItemAreaUIElement = value; }
		}

		// The element of the in-ribbon preview, set when the tool's element is created.
		internal GalleryPreviewUIElement PreviewUIElement
		{
			get { return this.previewUIElement; }
		}

		// The element of the dropdown's filter bar; it registers itself when it is positioned.
		internal PopupGalleryFilterBarUIElement FilterBarUIElementInternal
		{
			get { return this.filterBarUIElement; }
			set { this.filterBarUIElement = value; }
		}

		// The accessible object of the dropdown's filter bar; created on first use.
		internal AccessibleObject FilterBarAccessibleObject
		{
			get
			{
				// Built by CreateFilterBarAccessibleObject on the first read and then kept.
				if (this.filterBarAccessibleObject == null)
					this.filterBarAccessibleObject = this.CreateFilterBarAccessibleObject();

				return this.filterBarAccessibleObject;
			}
		}

		// The menu agent of the filter list, created on first use.
		internal GalleryToolFilterListMenuAgent FilterListMenuAgent
		{
			get
			{
				// Created on first read with this tool and the manager the tool had at that
				// moment.
				if (this.filterListMenuAgent == null)
					this.filterListMenuAgent = new GalleryToolFilterListMenuAgent(this, this.ToolbarsManager);

				return this.filterListMenuAgent;
			}
		}

		// Whether the filter list is dropped down.
		internal bool FilterListDropedDown
		{
			get { return this.filterListDropedDown; }
			set { this.filterListDropedDown = value; }
		}

		#endregion // Elements and menu parts of the instance

		#region Active item and filter bar

		// The item hot-tracked or reached by the keyboard; shared by the instances of the tool.
		internal GalleryToolItem ActiveItem
		{
			// These read through SettingsOwner, so every instance of the tool sees the same active
			// item, group and filter-bar state.
			get { return this.SettingsOwner.ExtraSharedProps.ActiveItem; }
		}

		// The group of the drop down that holds the active item.
		internal GalleryToolItemGroup GroupWithActiveItem
		{
			get { return this.SettingsOwner.ExtraSharedProps.GroupWithActiveItem; }
		}

		// The group that holds all the items while no groups are defined.
		internal GalleryToolItemGroup DefaultGroup
		{
			get { return this.SettingsOwner.ExtraSharedProps.DefaultGroup; }
		}

		// Whether the filter bar of the drop down is hot-tracked or reached by the keyboard.
		internal bool IsFilterBarActive
		{
			get { return this.SettingsOwner.ExtraSharedProps.IsFilterBarActive; }
			set { this.SettingsOwner.ExtraSharedProps.IsFilterBarActive = value; }
		}

		// Items hot-track while the tool has a manager and no touch gesture is under way.
		internal bool CanHotTrackItems
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				return null != manager && !manager.GestureInProgress;
			}
		}

		// The items sit in the drop down, a menu, so they follow the transitions of menu items.
		internal bool AreItemTransitionsEnabled
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( null == manager )
					return false;

				ToolbarTransitionAreas areas = manager.TransitionAreasResolved;

				// Accepts All explicitly, as well as any value that has the MenuItems flag set.
				return areas == ToolbarTransitionAreas.All || 0 != ( areas & ToolbarTransitionAreas.MenuItems );
			}
		}

		#endregion // Active item and filter bar

		#region Preview and drop down layout

		// The preview is shown while the tool sits on a ribbon group at one of its preview sizes.
		internal bool IsPreviewVisible
		{
			get
			{
				// At any other tool size the preview is hidden, and the automation stub falls back
				// to the base children.
				return this.ShowPreviewInRibbon &&
					this.OwnerIsRibbonGroup &&
					this.CurrentToolSizeInfo is PopupGalleryTool.GalleryPreviewToolSizeInfo;
			}
		}

		// The width of the strip of scroll and drop down buttons at the right of the preview.
		internal int ButtonAreaWidth
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				// The constant width is adjusted for touch mode through the manager; without a
				// manager it is used unadjusted.
				return null != manager
					? manager.AdjustWidthForTouchMode( GalleryPreviewUIElement.BUTTONAREAWIDTH, false )
					: GalleryPreviewUIElement.BUTTONAREAWIDTH;
			}
		}

		internal Infragistics.Win.AppStyling.UIRole FilterBarUIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				// Without a manager there is no role, and appearance resolution then skips the
				// role steps.
				return null != manager ? StyleUtils.GetRole( manager, StyleUtils.Role.PopupGalleryFilterBar ) : null;
			}
		}

		// The height of the filter bar: one line of text in its resolved font, one pixel of padding
		// above and below it, and the border.
		internal int FilterBarHeight
		{
			get
			{
				// Only font data is requested, because only the text height matters. "Ay" covers
				// both ascender and descender. The +4 is 1 pixel of padding and 1 pixel of border
				// on each side, so 13-pixel text gives 17.
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

				this.ResolveFilterBarAppearance( ref appearance, ref requestedProps, this.FilterBarUIRole, false );

				return this.MeasureString( ref appearance, null, "Ay" ).Height + 4;
			}
		}

		internal MicrosoftColorTable MSColors
		{
			// Reads the manager without a null check, so it may only be used while the tool has a
			// manager.
			get { return this.ToolbarsManager.MSColors; }
		}

		// The menu agent of a gallery is always the one CreateMenuAgent makes.
		internal new PopupGalleryAgent MenuAgent
		{
			get { return (PopupGalleryAgent)base.MenuAgent; }
		}

		// A drop down that can be resized scrolls its groups, so it shows a vertical scroll bar.
		internal bool ShowScrollBarInDropDown()
		{
			return this.AllowResizeDropDown;
		}

		// The item area at the smallest number of columns: a single row of items when the drop
		// down scrolls, otherwise every item.
		internal Size MinimumItemAreaSize
		{
			get
			{
				// When the drop down scrolls, the height is the filter bar (if shown) plus one
				// item row and the paddings plus 2. For example, 17 + 40 + 4 + 6 + 2 = 69.
				// Otherwise the height is the minimum layout height at the width without the
				// scroll bar.
				int columns = this.MinDropDownColumnsResolved;
				Size size = new Size( this.GetItemAreaWidth( columns ), 0 );

				if ( this.ShowScrollBarInDropDown() )
					size.Height = ( this.ShowFilterBarResolved ? this.FilterBarHeight : 0 ) +
						this.ItemSizeInDropDownResolved.Height + this.ItemPadding.Height +
						this.GroupItemAreaPadding.Height + 2;
				else
					size.Height = this.GetMinimumHeight( this.GetItemAreaWidth( columns, false ) );

				return size;
			}
		}

		// The item area at the largest number of columns, as high as the items need at the
		// smallest number of columns.
		internal Size MaximumItemAreaSize
		{
			get
			{
				// Example: a group whose items span 1, 2 and 1 columns needs 4; the widest group
				// sets the count. The height is taken at the minimum column count, which gives the
				// tallest layout.
				int columns = this.MaxDropDownColumns;

				// Without a limit, the widest useful drop down holds each group in one row.
				if ( 0 == columns )
				{
					foreach ( GalleryToolItemGroup group in this.GetAllVisibleGroups() )
					{
						int groupColumns = 0;

						foreach ( GalleryToolItem item in group.Items )
							groupColumns += item.ColumnSpan;

						columns = Math.Max( columns, groupColumns );
					}
				}

				columns = Math.Max( columns, this.MinDropDownColumnsResolved );

				return new Size( this.GetItemAreaWidth( columns ),
					this.GetMinimumHeight( this.GetItemAreaWidth( this.MinDropDownColumnsResolved, false ) ) );
			}
		}

		// The item area the drop down opens with: PreferredDropDownColumns columns, or, when that
		// is 0, as many as span the preview the drop down opens over, at least the minimum.
		internal Size PreferredItemAreaSize
		{
			get
			{
				// Example: preferred 0, preview wide enough for 5 columns, maximum 4 and minimum 2
				// gives 4. While the preview is hidden or has no element, 0 stays and the minimum
				// raises it.
				int columns = this.PreferredDropDownColumns;

				if ( 0 == columns && this.IsPreviewVisible && null != this.previewUIElement )
					columns = this.GetDropDownColumnsNeededToSpanWidth( this.previewUIElement.Rect.Width );

				if ( 0 != this.MaxDropDownColumns )
					columns = Math.Min( columns, this.MaxDropDownColumns );

				columns = Math.Max( columns, this.MinDropDownColumnsResolved );

				return new Size( this.GetItemAreaWidth( columns ),
					this.GetMinimumHeight( this.GetItemAreaWidth( columns, false ) ) );
			}
		}

		// A drop down that cannot be resized keeps its preferred size.
		internal Size PreferredMinimumItemAreaSize
		{
			get
			{
				return this.ShowScrollBarInDropDown() ? this.MinimumItemAreaSize : this.PreferredItemAreaSize;
			}
		}

		// MinDropDownColumns, raised so that the item spanning the most columns fits.
		private int MinDropDownColumnsResolved
		{
			// Example: MinDropDownColumns 1 with an item spanning 3 columns resolves to 3, so the
			// widest item always fits in one row.
			get { return Math.Max( this.MinDropDownColumns, this.GetMaximumItemColumnsForItem() ); }
		}

		private int GetItemAreaWidth( int columns )
		{
			// Includes the scroll bar width when the drop down shows one.
			return this.GetItemAreaWidth( columns, true );
		}

		// The width of the given number of item columns with the group padding, and the scroll bar
		// when the drop down shows one; the reverse of GetDropDownColumnsNeededToSpanWidth.
		private int GetItemAreaWidth( int columns, bool includeScrollBar )
		{
			// Example: 3 columns of 50-pixel items with 4 pixels of item padding plus 10 pixels of
			// group padding gives 3 * 54 + 10 = 172. The scroll bar width comes from the scroll
			// bar look resolved with the manager's component role, or with no role when there is
			// no manager.
			int width = columns * ( this.ItemSizeInDropDownResolved.Width + this.ItemPadding.Width ) + this.GroupItemAreaPadding.Width;

			if ( includeScrollBar && this.ShowScrollBarInDropDown() )
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				ComponentRole role = null != manager ? manager.ComponentRole : null;

				width += Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved( null, role );
			}

			return width;
		}

		#endregion // Preview and drop down layout

		#endregion // Properties

		#region Methods

		#region IsItemVisible
		/// <summary>
		/// Returns whether the specified item belongs to one of the visible groups.
		/// </summary>
		public bool IsItemVisible(GalleryToolItem galleryToolItem)
		{
			// Scans the visible groups one by one and returns true at the first group that
			// contains the item.
			List<GalleryToolItemGroup> visibleGroups = this.GetAllVisibleGroups();

			foreach (GalleryToolItemGroup group in visibleGroups)
			{
				if (group.Items.Contains(galleryToolItem))
					return true;
			}

			return false;
		}
		#endregion // IsItemVisible

		#region ResolveHotTrackFilterBarAppearance
		/// <summary>
		/// Resolution order is the style role before the control, then the control's hot-track
		/// filter bar appearance, then the role after the control, as the resolution order info
		/// allows. The per-style color defaults at the end fill only the properties still requested
		/// and clear each bit they fill, so the earlier sources take precedence. Styles not listed
		/// add nothing.
		/// </summary>
		private void ResolveHotTrackFilterBarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole filterBarUIRole, ref ResolutionOrderInfo roi)
		{
			if (roi.UseStyleBefore && filterBarUIRole != null)
				filterBarUIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

			if (roi.UseControlInfo && this.HasHotTrackFilterBarAppearance)
				this.HotTrackFilterBarAppearance.MergeData(ref appearance, ref requestedProps);

			if (roi.UseStyleAfter && filterBarUIRole != null)
				filterBarUIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

			switch (this.ToolbarsManager.StyleResolved)
			{
				case ToolbarStyle.ScenicRibbon:
					// Scenic Ribbon fills a vertical dark-to-light gradient and a fore color. The
					// Office styles fill only the fore color, and Office2003 and VisualStudio2005
					// share the highlight fore color.
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarHotTrackedGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
					{
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarHotTrackedGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
					{
						appearance.ForeColor = ScenicRibbonColorTable.Colors.PopupGalleryFilterBarHotTrackedForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case ToolbarStyle.Office2010:
					if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
					{
						appearance.ForeColor = Office2010ColorTable.Colors.PopupGalleryFilterBarHotTrackedForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case ToolbarStyle.Office2013:
					if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
					{
						appearance.ForeColor = Office2013ColorTable.Colors.PopupGalleryFilterBarHotTrackedForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case ToolbarStyle.Office2007:
					if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
					{
						appearance.ForeColor = Office2007ColorTable.Colors.PopupGalleryFilterBarHotTrackedForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
					if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
					{
						appearance.ForeColor = this.MSColors.ToolHighlightForecolor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;
			}
		}
		#endregion // ResolveHotTrackFilterBarAppearance

		#endregion // Methods

        #region class GalleryToolExtraSharedProps : SubObjectBase
        private partial class GalleryToolExtraSharedProps : SubObjectBase
        {
           #region Private Vars
		   /// <summary>
		   /// The gallery whose settings these props hold: the root tool of an instance, or the
		   /// tool itself.
		   /// </summary>
		   private PopupGalleryTool owningTool;
		   private bool isInitializing;

		   #region Not Observed Members
		   // These members do not need to be observed since they are not 
		   // settable by the user. Calling the observer's methods causes 
		   // excessive DirtyPosition calls which negatively impactewd performance.

		   internal int activationActionDelay				= DefaultableInteger.Default;
		   internal AppearanceHolder filterBarAppearanceHolder;
		   internal GalleryToolItemGroupFilterCollection groupFilters;
		   internal Margins groupItemAreaPadding;
		   internal GalleryToolItemGroupCollection groups;
		   internal GalleryToolItemGroupSettings groupSettings;
		   internal AppearanceHolder hotTrackFilterBarAppearanceHolder;
		   internal AppearanceHolder hotTrackPreviewItemAreaAppearanceHolder;
		   internal Margins itemPadding;
           internal GalleryToolItemCollection items;
		   internal GalleryToolItemSettings itemSettings;
		   internal ItemStyle itemStyle					= ItemStyle.Button;
		   internal int maxDropDownColumns					= DefaultableInteger.Default;
		   // This is the number of columns the tool should actually try to display.  This may need to change if
		   // (1) there are more columns to display than the preferred amount (MaxDropDownColumns)
		   // (2) the preferred amount (PreferredColumns) is greater than the actual number of columns that can
		   //     fit in the drop down.
		   internal int preferredDropDownColumns				= DefaultableInteger.Default;
		   internal AppearanceHolder previewItemAreaAppearanceHolder;
		   private GalleryToolItemGroupFilter selectedGroupFilter;
		   internal string selectedGroupFilterKey;
		   private GalleryToolItem selectedItem;
		   internal string selectedItemKey;
		   internal ShowGalleryItemText showItemText			= ShowGalleryItemText.Default;
		   #endregion //Not Observed Members	

			#region Private Variables For GallerySuperTooltip support

		   	/// <summary>
		   	/// Backing state for ActiveItem, GroupWithActiveItem and IsFilterBarActive. Because
		   	/// these props belong to the settings owner, the values are shared by all instances of
		   	/// the tool.
		   	/// </summary>
		   	private bool isFilterBarActive;
			private GalleryToolItem activeItem;
			private PopupGalleryTool galleryInstanceWithActiveItem;
			private GalleryToolItemGroup groupWithActiveItem;
			private GalleryArea activeItemLocation;

		   #endregion Private Variables For GallerySuperTooltip support
		
		#region Private properties

		   // cache the default group since in popup galleries we will going to be
		   // accessing this quite frequently
		   internal GalleryToolItemGroup defaultGroup;

			#endregion //Private properties

			#region Private variables

		   private Size cachedItemSizeInDropDown;
		   private Size cachedItemSizeInPreview;
		
		   private bool initialItemActivationFired;
		   private GalleryToolItem lastActivatedItem;
		   private Timer activationTimer;

		   #endregion Private variables
            #endregion //Private Vars

        }
        #endregion class GalleryToolExtraSharedProps : SubObjectBase
	
	#region PopupGalleryToolConverter
	/// <summary>
		/// TypeConverter used to serialize the contents of an 
		/// PopupGalleryTool.
		/// </summary>
		public class PopupGalleryToolConverter : ExpandableObjectConverter
		{
			#region CanConvertTo
			/// <summary>
			///  Overriden. Returns whether or not this converter can
			///  convert the object to the specified type, using the 
			///  specified context.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, 
				Type destinationType) 
			{
				// Reporting InstanceDescriptor support lets the designer serializer ask ConvertTo
				// how to construct the tool.
				if ( destinationType == typeof(InstanceDescriptor) )
					return true;
				return base.CanConvertTo(context, destinationType);
			}
			#endregion CanConvertTo

			#region ConvertTo
			/// <summary>
			///  Overriden. Returns whether or not this converter can convert 
			///  the object to the specified type, using the specified context.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context,
				System.Globalization.CultureInfo culture, 
				object value, 
				Type destinationType) 
			{
				// Describes a call to the constructor that takes the tool's Key. Passing false
				// marks the description as incomplete, so the serializer also writes the tool's
				// remaining properties.
				if ( destinationType == typeof(InstanceDescriptor) )
				{
					ConstructorInfo ctor = typeof(PopupGalleryTool).GetConstructor( 
						new Type[] { typeof(string) });
					PopupGalleryTool sd = (PopupGalleryTool)value;		
					return new InstanceDescriptor(ctor, new object[] { sd.Key }, false );
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
			#endregion ConvertTo
		}
		#endregion // PopupGalleryToolConverter


	}

	#endregion PopupGalleryTool Class

}
