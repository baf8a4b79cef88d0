/*
 * Implements a task-pane toolbar: a toolbar whose Tools collection accepts only task pane tools
 * and MDI merge placeholders, one of which is selected and has its control hosted in a pager
 * content control. Every change of selection goes through SetSelectedTaskPaneTool, which fires the
 * before and after events, records the tool's key in a HistoryList, refreshes the home, back and
 * forward buttons and reparents the selected tool's control. A lazily built header toolbar holds
 * the navigation menu or label and the navigation buttons. Home and selected tools are stored as
 * keys during deserialization and cloning, then turned into tool references once a manager and
 * matching tools exist. During an MDI merge the active history list is swapped for a snapshot and
 * restored on disconnect. Docked and floating sizes are computed from the content extents plus the
 * header height and the splitter.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Collections.Generic;
    using Infragistics.Win;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Soap;
    using System.Windows.Forms.Design;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win.Pager;
    using Infragistics.Win.AppStyling;
    using System.Windows.Automation.Provider;
    using System.Windows.Automation;
    using System.ComponentModel.Design;
    using Infragistics.Win.UIAutomation;
    using Infragistics.Win.UIAutomation.Stubs;
    using Utilities = Infragistics.Win.Utilities;

	#region UltraTaskPaneToolbar Class

	/// <summary>
	/// Represents a <see cref="UltraToolbar"/> that contains a <see cref="TaskPaneTool"/>.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(UltraTaskPaneToolbar.TaskPaneToolbarConverter))]
	public partial class UltraTaskPaneToolbar : UltraToolbar, IToolsCollectionOwner, System.Runtime.Serialization.IDeserializationCallback
	{
		#region Nested Class

		#region HistoryList Class

		/// <summary>
		/// Class that stores history information.
		/// </summary>
		[Serializable()]
		internal class HistoryList : ICloneable, System.Runtime.Serialization.ISerializable
		{
			#region Private Variables

			/// <summary>
			/// Backing array of the back/forward history, holding tool keys. Only the first count
			/// slots are meaningful; the array length is the capacity, which grows by doubling in
			/// EnsureCapacity and is cut to exactly maxDepth by EnforceMaxDepth.
			/// </summary>
			private string[] items;
			/// <summary>
			/// Position is the index of the current entry; -1 means there is none, which
			/// CurrentItem reports as null.
			/// </summary>
			private const int PositionDefault = -1;
			private int position = PositionDefault;
			/// <summary>
			/// The *Default constants double as the "omit from serialization" markers in
			/// GetObjectData. The deserialization constructor also runs the field initializers, so
			/// a missing entry leaves the field at this default.
			/// </summary>
			private const int CountDefault = 0;
			private int count = CountDefault;
			/// <summary>
			/// A maxDepth of 0 means unlimited: EnforceMaxDepth returns at once when maxDepth
			/// equals this value.
			/// </summary>
			private const int MaxDepthDefault = 0;
			private int maxDepth = MaxDepthDefault;
			private const int DefaultCapacity = 16;

			#endregion // Private Variables

			#region Con/destructors

			/// <summary>
			/// The default constructor starts with room for DefaultCapacity (16) keys.
			/// </summary>
			internal HistoryList() : this(DefaultCapacity) { }

			internal HistoryList(int capacity)
			{
				// Routed through the Capacity setter, which allocates the array. A negative
				// capacity throws because it is below the count of 0. A capacity of 0 falls back
				// to DefaultCapacity.
				this.Capacity = capacity;
			}

			#endregion // Con/destructors

			#region Base Overrides

			#region Clone

			/// <summary>
			/// Used by OnBeforeMdiMerge to snapshot the history. The clone is first built with a
			/// fresh default array, which is then replaced by a copy of this array. After that,
			/// adds or removes on either list leave the other unchanged.
			/// </summary>
			public object Clone()
			{
				HistoryList clone = new HistoryList();

				clone.items = (string[])this.items.Clone();
				clone.count = this.count;
				clone.maxDepth = this.maxDepth;
				clone.position = this.position;

				return clone;
			}

			#endregion // Clone

			#endregion // Base Overrides

			#region Public Interface

			#region Public Methods

			#region Add

			/// <summary>
			/// Browser-style add. Entries after the current position are discarded, and the new key
			/// becomes both the current entry and the last entry. Example: [A,B,C] with position 1
			/// (after a MoveBack), Add("D") clears slot 2 and gives [A,B,D] with position 2. The
			/// returned index is read after EnforceMaxDepth, so it can be lower than the slot first
			/// written.
			/// </summary>
			public int Add(string item)
			{
				// The array only has to grow when the current entry is the last one and every slot
				// is used. In every other case the forward entries are cut off first, which frees
				// room.
				if (this.position == this.count - 1 && this.count == this.items.Length)
					this.EnsureCapacity(this.count + 1);
				else
				{
					// Nulls the forward entries from position+1 to count-1 so the truncated tail
					// holds no stale keys.
					if (this.position < this.count - 1)
						Array.Clear(this.items, this.position + 1, this.count - 1 - this.position);

					// Truncates the list to end at the current entry; the two lines below then
					// extend it by one.
					this.count = this.position + 1;
				}

				this.position++;
				this.count = this.position + 1;

				this.items[this.position] = item;

				// Trimming can shift position down, so position must be read after this call and
				// not before.
				this.EnforceMaxDepth();

				return this.position;
			}

			#endregion // Add

			#region Clear

			/// <summary>
			/// Nulls only the used slots and sets count to 0; the capacity of the array is kept.
			/// </summary>
			public void Clear()
			{
				Array.Clear(this.items, 0, this.count);
				this.count = 0;
			}

			#endregion // Clear

			#region MoveBack

			/// <summary>
			/// Clamped: at the first entry or on an empty list this does nothing, so position is
			/// never moved below 0 here. CanMoveBack reports the same condition.
			/// </summary>
			public void MoveBack()
			{
				if (this.position > 0)
					this.position--;
			}

			#endregion // MoveBack

			#region MoveForward

			/// <summary>
			/// Clamped at the last entry; matches CanMoveForward.
			/// </summary>
			public void MoveForward()
			{
				if (this.position < this.count - 1)
					this.position++;
			}

			#endregion // MoveForward

			#region Remove

			/// <summary>
			/// Compacts the list in place, in one pass. It drops every entry equal to text and,
			/// when asked, any entry equal to the last kept entry, so duplicates left next to each
			/// other by a removal collapse. Example: [A,B,A,A,C] with Remove("B", true) gives
			/// [A,C]. If the current entry is dropped, position moves to the slot the next
			/// surviving entry lands in, or to the last entry if nothing follows. On an empty
			/// result, position becomes -1.
			/// </summary>
			public void Remove(string text, bool removeDuplicateConsecutiveItems)
			{
				// Nothing to remove; position and count stay as they are.
				if (this.count == 0)
					return;

				// elementInsertionPoint is the write index for kept entries and equals the number
				// kept so far.
				int elementInsertionPoint = 0;
				for (int i = 0; i < count; i++)
				{
					bool drop = this.items[i] == text;

					// The comparison is with the last kept entry (at insertionPoint-1), which
					// already holds its moved value, and not with the neighbour in the original
					// array.
					if (!drop && removeDuplicateConsecutiveItems && elementInsertionPoint > 0)
						drop = this.items[elementInsertionPoint - 1] == this.items[i];

					if (drop)
					{
						// A dropped current entry points position at the slot the next kept entry
						// will fill.
						this.items[i] = null;

						if (this.position == i)
							this.position = elementInsertionPoint;
					}
					else
					{
						// Kept entries slide left over the dropped ones; the current position
						// follows its entry.
						if (i != elementInsertionPoint)
							this.items[elementInsertionPoint] = this.items[i];

						if (this.position == i)
							this.position = elementInsertionPoint;

						elementInsertionPoint++;
					}
				}

				this.count = elementInsertionPoint;

				// Clamps position when the current entry and everything after it were dropped.
				// With count 0 this gives -1.
				if (this.position > this.count - 1)
					this.position = this.count - 1;

			}

			#endregion // Remove

			#region TrimToSize

			/// <summary>
			/// Shrinks the capacity to count through the Capacity setter; with count 0 this gives a
			/// DefaultCapacity array, not an empty one.
			/// </summary>
			public void TrimToSize()
			{
				this.Capacity = count;
			}

			#endregion // TrimToSize

			#endregion // Public Methods

			#region Public Properties

			#region CanMoveBack

			public bool CanMoveBack
			{
				get { return this.position > 0; }
			}

			#endregion // CanMoveBack

			#region CanMoveForward

			public bool CanMoveForward
			{
				get { return this.position < this.count - 1; }
			}

			#endregion // CanMoveForward

			#region Capacity

			/// <summary>
			/// Length of the backing array, not the number of entries.
			/// </summary>
			public int Capacity
			{
				get
				{
					return this.items.Length;
				}
				set
				{
					// A no-op when the length is unchanged. items is null only during
					// construction, so that check only lets the first assignment through.
					if (this.items != null && value == this.items.Length)
						return;

					// Shrinking below the number of stored entries would lose history, so it
					// throws instead.
					if (value < this.count)
						throw new ArgumentOutOfRangeException();

					// Copies the used slots into a new array of the requested length; a value of 0
					// (only legal while count is 0) gets DefaultCapacity.
					if (value > 0)
					{
						string[] newItems = new string[value];

						if (this.count > 0)
							Array.Copy(this.items, 0, newItems, 0, this.count);

						this.items = newItems;
					}
					else
						this.items = new string[DefaultCapacity];
				}
			}

			#endregion // Capacity

			#region Count

			public int Count
			{
				get { return this.count; }
			}

			#endregion // Count

			#region CurrentItem

			/// <summary>
			/// Key of the current entry, or null while position is -1; this key is what
			/// FindTaskPaneToolHelper and ProcessNavigationButton resolve against Tools.
			/// </summary>
			public string CurrentItem
			{
				get
				{
					if (this.position >= 0)
						return this.items[this.position];

					return null;
				}
			}

			#endregion // CurrentItem

			#region MaxDepth

			/// <summary>
			/// Negative depths throw. Setting a depth trims the list at once, not only on the next
			/// Add.
			/// </summary>
			public int MaxDepth
			{
				get { return this.maxDepth; }
				set
				{
					if (value < 0)
						throw new ArgumentOutOfRangeException();

					this.maxDepth = value;
					this.EnforceMaxDepth();
				}
			}

			#endregion // MaxDepth
			#endregion // Public Properties

			#endregion // Public Interface

			#region Private/Internal Methods

			#region EnforceMaxDepth

			/// <summary>
			/// Caps the list at maxDepth entries by keeping a window of maxDepth entries. The
			/// window starts at the current entry or earlier, so the current entry is not cut off.
			/// Example: count 10, maxDepth 4, position 9 gives start 6 and keeps entries 6 to 9
			/// with position 3. If instead position is 2, the window starts at 2, keeps entries 2
			/// to 5, and position becomes 0.
			/// </summary>
			private void EnforceMaxDepth()
			{
				if (this.maxDepth == MaxDepthDefault || this.maxDepth >= this.count)
					return;

				int startPosition = this.count - this.maxDepth;
				int deltaDepth = Math.Min(this.position, startPosition);
				// The new array is exactly maxDepth long, so the next Add at that size goes
				// through EnsureCapacity and doubles it.
				string[] newItems = new string[this.maxDepth];

				Array.Copy(this.items, deltaDepth, newItems, 0, Math.Min(this.maxDepth, this.count - deltaDepth));

				this.position -= deltaDepth;
				this.items = newItems;
				this.count = this.maxDepth;
			}

			#endregion // EnforceMaxDepth

			#region EnsureCapacity

			/// <summary>
			/// Grows by doubling, and uses min if doubling is still too small. Example: length 16
			/// with min 17 gives 32; a length of 0 would start at DefaultCapacity.
			/// </summary>
			private void EnsureCapacity(int min)
			{
				if (this.items.Length >= min)
					return;

				int num = (this.items.Length == 0) ? DefaultCapacity : this.items.Length * 2;

				if (num < min)
					num = min;

				this.Capacity = num;
			}

			#endregion // EnsureCapacity

			#endregion // Private/Internal Methods

			#region Serialization

			/// <summary>
			/// Deserialization constructor
			/// </summary>
			/// <param name="info"></param>
			/// <param name="context"></param>
			protected HistoryList(SerializationInfo info, StreamingContext context)
			{
				// Reads entries by name; unknown names are ignored, and fields without an entry
				// keep their initializer defaults (position -1, count 0, maxDepth 0).
				System.Runtime.Serialization.SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();
				while (infoEnumerator.MoveNext())
				{
					SerializationEntry entry = infoEnumerator.Current;

					switch (entry.Name)
					{
						case "Items":
						this.items = (string[])Utils.DeserializeProperty(entry, typeof(string[]), this.items);
						break;
						case "MaxDepth":
						this.maxDepth = (int)Utils.DeserializeProperty(entry, typeof(int), this.maxDepth);
						break;
						case "Count":
						this.count = (int)Utils.DeserializeProperty(entry, typeof(int), this.count);
						break;
						case "Position":
						this.position = (int)Utils.DeserializeProperty(entry, typeof(int), this.position);
						break;
					}
				}

				// Keeps the invariant that items is never null when no Items entry was stored.
				if (this.items == null)
					this.items = new string[DefaultCapacity];
			}

			/// <summary>
			/// Writes only the values that differ from their defaults, mirroring the defaults the
			/// constructor above falls back to. The whole array is written, including unused slots.
			/// </summary>
			void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
			{
				if (this.items.Length != 0)
					Utils.SerializeProperty(info, "Items", this.items);
				if (this.maxDepth != MaxDepthDefault)
					Utils.SerializeProperty(info, "MaxDepth", this.maxDepth);
				if (this.count != CountDefault)
					Utils.SerializeProperty(info, "Count", this.count);
				if (this.position != PositionDefault)
					Utils.SerializeProperty(info, "Position", this.position);
			}
			#endregion //Serialization
		}

		#endregion // HistoryList Class

		#region TaskPaneToolPropertyUITypeEditor Class

		/// <summary>
		/// An editor which shows a collection of <see cref="TaskPaneTool"/> items to be selected.
		/// </summary>
		public sealed class TaskPaneToolPropertyUITypeEditor : UITypeEditorListBase
		{
			#region Base Class Overrides

			/// <summary>
			/// Returns the visible tools of the toolbar.
			/// </summary>
			protected override object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry)
			{
				// The editor only works when the property grid's instance is a task pane toolbar;
				// otherwise it offers an empty list.
				UltraTaskPaneToolbar toolbar = context == null ? null : context.Instance as UltraTaskPaneToolbar;
				if (toolbar == null)
					return new object[] {};

				List<ToolBase> items = new List<ToolBase>();
				// Offers only tools whose VisibleResolved is true. currentEntry is set through ref
				// to the selected tool when that tool is among them.
				foreach (ToolBase tool in toolbar.Tools)
					if (tool.VisibleResolved)
					{
						items.Add(tool);

						if (tool == toolbar.SelectedTaskPaneTool)
							currentEntry = tool;
					}

				return items.ToArray();
			}

			/// <summary>
			/// Returns the selected item from the list.
			/// </summary>
			/// <param name="context">A type descriptor context.</param>
			/// <param name="provider">A service provider.</param>
			/// <param name="value">Not used</param>
			/// <param name="selectedEntry">The selected <see cref="ToolBase"/> in the list.</param>
			/// <returns>The selected <see cref="TaskPaneTool"/> in the list of available <see cref="TaskPaneTool"/>s.</returns>
			protected override object ValidateEditItem(ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry)
			{
				// The chosen list entry is returned unchanged as the new property value.
				return selectedEntry;
			}
			#endregion // Base Class Overrides
		}

		#endregion // TaskPaneToolPropertyUITypeEditor Class

		#region TaskPaneToolPropertyTypeConverter Class

		/// <summary>
		/// Type converter used by the task pane tool properties of the toolbar.
		/// </summary>
		public sealed class TaskPaneToolPropertyTypeConverter : TypeConverter
		{
		}

		#endregion // TaskPaneToolPropertyTypeConverter Class

		#region TaskPaneToolbarConverter Class

		/// <summary>
		/// TypeConverter for the UltraTaskPaneToolbar.
		/// </summary>
		public class TaskPaneToolbarConverter : Infragistics.Win.UltraWinToolbars.UltraToolbar.ToolbarConverter
		{
			#region Methods

			/// <summary>
			/// Filtering is by the display name of the descriptor, and only IsMainMenuBar is hidden
			/// for task pane toolbars.
			/// </summary>
			private static bool FilterOutProperty(PropertyDescriptor pd)
			{
				string name = pd.DisplayName;

				if (name == "IsMainMenuBar")
					return true;

				return false;
			}
			#endregion //Methods

			#region Base Class Overrides

			/// <summary>
			/// Returns the properties of the toolbar that are displayed.
			/// </summary>
			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				// Two passes over the base descriptors: the first counts the survivors so the
				// array can be sized exactly, and the second fills it in the same order.
				PropertyDescriptorCollection basePDC = base.GetProperties(context, value, attributes);

				int count = 0;

				for (int i = 0; i < basePDC.Count; i++)
				{
					if (!FilterOutProperty(basePDC[i]))
						count++;
				}

				PropertyDescriptor[] pdarray = new PropertyDescriptor[count];
				int z = 0;

				for (int k = 0; k < basePDC.Count; k++)
				{
					if (!FilterOutProperty(basePDC[k]))
					{
						pdarray[z] = basePDC[k];
						z++;
					}
				}

				return new PropertyDescriptorCollection(pdarray);
			}
			#endregion //Base Class Overrides
		}

		#endregion //TaskPaneToolbarConverter Class

		#endregion // Nested Class

		#region Member Variables

		/// <summary>
		/// Appearance holders are created lazily by their property getters and hooked to
		/// SubObjectPropChangeHandler. OnSubObjectPropChanged maps a change to each holder's root
		/// appearance onto the matching property id.
		/// </summary>
		private AppearanceHolder activeCaptionAppearanceHolder;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder hotTrackScrollButtonAppearanceHolder;
		private AppearanceHolder navigationButtonAreaAppearanceHolder;
		private AppearanceHolder scrollButtonAppearanceHolder;

		/// <summary>
		/// The thickness of the splitter.
		/// </summary>
		internal const int SplitterExtent = 3;

		/// <summary>
		/// Content extent used when nothing else is set; ActualDockedExtent adds the splitter and,
		/// for top or bottom docking, the header height.
		/// </summary>
		private const int DockedContentExtentDefault = 125;
		/// <summary>
		/// 0 for the docked minimum adds nothing in MinimumDockedExtent; 0 for the maximum means
		/// unlimited (MaximumDockedExtent returns int.MaxValue).
		/// </summary>
		private const int DockedContentExtentMinMaxDefault = 0;
		private int dockedContentExtent = DockedContentExtentDefault;
		private int dockedContentExtentMin = DockedContentExtentMinMaxDefault;
		private int dockedContentExtentMax = DockedContentExtentMinMaxDefault;

		/// <summary>
		/// An empty floatingContentSize makes CalculateFloatingWindowSize use 200x350; for the min
		/// and max sizes, a zero width or height means that dimension is not limited.
		/// </summary>
		private static readonly Size FloatingContentSizeDefault = Size.Empty;
		private Size floatingContentSize = FloatingContentSizeDefault;
		private Size floatingContentSizeMin = FloatingContentSizeDefault;
		private Size floatingContentSizeMax = FloatingContentSizeDefault;

		/// <summary>
		/// Home and selected tools are always instances from this toolbar's own Tools; their
		/// setters swap in the collection's instance by key.
		/// </summary>
		private ToolBase homeTaskPaneTool;
		private ToolBase selectedTaskPaneTool;
		private NavigationButtonStyle navigationButtonStyle;
		/// <summary>
		/// Both header tools are created lazily by their properties and forward their changes
		/// through SubObjectPropChangeHandler.
		/// </summary>
		private TaskPaneToolbarMenuTool navigationMenuTool;
		private TaskPaneToolbarLabelTool navigationLabelTool;
		private DefaultableBoolean allowNavigationViaMenu;

		private const bool AllowResizeDefault = true;
		private bool allowResize = AllowResizeDefault;

		private DefaultableBoolean showHomeButton;
		/// <summary>
		/// Single pixel added below the header toolbar in HeaderAreaHeight.
		/// </summary>
		internal const int PreContentAreaPaddingY = 1;

		#region Unserialized Content Control Notifications

		/// <summary>
		/// Set by the Enter and Leave handlers of the pager content control, and reset when that
		/// control is disposed.
		/// </summary>
		private bool wasEnterInvokedForContentControl;

		#endregion // Unserialized Content Control Notifications

		/// <summary>
		/// Created lazily by HeaderToolbar with this toolbar as owner; its ExtraTools drive
		/// CalculateMinimumHeaderToolbarWidth.
		/// </summary>
		private UltraToolbar headerToolbar;
		private ToolbarCloseButtonTool closeButtonTool;
		/// <summary>
		/// Spacing constants summed by NavigationAreaWidth; see the worked example there.
		/// </summary>
		internal const int PreNavigationButtonPadding = 3;
		/// <summary>
		/// Maximum width of the navigation menu while docked at the top or bottom, applied in
		/// NavigationMenuTool and OnObjectPropChanged.
		/// </summary>
		private const int MaxHorizontalDockedMenuWidth = 200;
		private TaskPaneNavigationTool navigateHomeTool;
		private TaskPaneNavigationTool navigatePreviousTool;
		private TaskPaneNavigationTool navigateNextTool;
		/// <summary>
		/// Created on first access through PagerInfo, which subscribes five handlers that OnDispose
		/// removes.
		/// </summary>
		private PagerInfo pagerInfo;
		internal const int PostNavigationButtonPadding = 5;
		internal const int PreNavigationSeparatorSpacing = 3;
		internal const int PostNavigationSeparatorSpacing = 3;
		internal const int NavigationSeparatorWidth = 2;
		internal const int PreNavigationToolSpacing = 2;
		/// <summary>
		/// 0 is the "not cached" sentinel, so a genuine 0 measurement would simply be recomputed
		/// each time.
		/// </summary>
		private const int CachedValueIsNotSet = 0;
		/// <summary>
		/// These caches are filled only between OnResizeBegin and OnResizeEnd, so a drag does not
		/// re-measure the header toolbar on every step.
		/// </summary>
		private int cachedMinimumHeaderWidth = CachedValueIsNotSet;
		private int cachedHeaderHeight = CachedValueIsNotSet;
		/// <summary>
		/// Active navigation history; the History property creates it on demand. During an MDI
		/// merge it is replaced by snapShotMdiMergedHistoryList.
		/// </summary>
		private HistoryList history;

		/// <summary>
		/// Keys waiting to be turned into tool references by InitializeSerializedToolsFromKey; the
		/// tool setters clear them once a reference is assigned.
		/// </summary>
		private string selectedTaskPaneToolKey;
		private string homeTaskPaneToolKey;

		/// <summary>
		/// Deserialized menu settings are parked here until
		/// IDeserializationCallback.OnDeserialization can hand them to the navigation menu tool.
		/// </summary>
		private MenuSettings serializedMenuSettings;

		// snapshot nav history lists.
		private HistoryList snapShotMdiMergedHistoryList;
		/// <summary>
		/// Holds the pre-merge history while a merge is in effect, so OnBeforeMdiMergeDisconnect
		/// can put it back.
		/// </summary>
		private HistoryList snapShotNonMdiMergeHistoryList;

		private TaskPaneToolResizeMode toolResizeMode;

		#endregion // Member Variables

		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new instance of the <b>UltraTaskPaneToolbar</b> class.
		/// </summary>
		/// <param name="key">The key of the <see cref="UltraToolbar"/>.</param>
		public UltraTaskPaneToolbar(string key) : base(key)
		{
		}

		#region Deserialization Constructor

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected UltraTaskPaneToolbar(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads entries by name; a field with no entry keeps its default. Appearance holders
			// read here are not yet tied to the manager's Appearances (Initialize does that) or
			// subscribed to changes (OnDeserialization does that).
			SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();
			while (infoEnumerator.MoveNext())
			{
				SerializationEntry entry = infoEnumerator.Current;

				switch (entry.Name)
				{
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "NavigationButtonAreaAppearance":
						this.navigationButtonAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "ActiveCaptionAppearance":
						this.activeCaptionAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "ScrollButtonAppearance":
						this.scrollButtonAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "HotTrackScrollButtonAppearance":
						this.hotTrackScrollButtonAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "AllowResize":
						this.allowResize = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowResize);
						break;
					case "AllowNavigationViaMenu":
						this.allowNavigationViaMenu = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowNavigationViaMenu);
						break;
					case "DockedContentExtent":
						this.dockedContentExtent = (int)Utils.DeserializeProperty(entry, typeof(int), this.dockedContentExtent);
						break;
					case "DockedContentExtentMin":
						this.dockedContentExtentMin = (int)Utils.DeserializeProperty(entry, typeof(int), this.dockedContentExtentMin);
						break;
					case "DockedContentExtentMax":
						this.dockedContentExtentMax = (int)Utils.DeserializeProperty(entry, typeof(int), this.dockedContentExtentMax);
						break;
					case "FloatingContentSize":
						this.floatingContentSize = (System.Drawing.Size)Utils.DeserializeProperty(entry, typeof(System.Drawing.Size), this.floatingContentSize);
						break;
					case "FloatingContentSizeMin":
						this.floatingContentSizeMin = (System.Drawing.Size)Utils.DeserializeProperty(entry, typeof(System.Drawing.Size), this.floatingContentSizeMin);
						break;
					case "FloatingContentSizeMax":
						this.floatingContentSizeMax = (System.Drawing.Size)Utils.DeserializeProperty(entry, typeof(System.Drawing.Size), this.floatingContentSizeMax);
						break;
					case "HomeTaskPaneToolKey":
						this.homeTaskPaneToolKey = (string)Utils.DeserializeProperty(entry, typeof(string), this.homeTaskPaneToolKey);
						break;
					case "SelectedTaskPaneToolKey":
						this.selectedTaskPaneToolKey = (string)Utils.DeserializeProperty(entry, typeof(string), this.selectedTaskPaneToolKey);
						break;
					case "NavigationButtonStyle":
						this.navigationButtonStyle = (NavigationButtonStyle)Utils.DeserializeProperty(entry, typeof(NavigationButtonStyle), this.navigationButtonStyle);
						break;
					case "NavigationMenuSettings":
						// Not applied here; the navigation menu tool is only given these settings
						// in the deserialization callback.
						this.serializedMenuSettings = (MenuSettings)Utils.DeserializeProperty(entry, typeof(MenuSettings), this.serializedMenuSettings);
						break;
					case "ShowHomeButton":
						this.showHomeButton = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showHomeButton);
						break;
					case "ToolResizeMode":
						this.toolResizeMode = (TaskPaneToolResizeMode)Utils.DeserializeProperty(entry, typeof(TaskPaneToolResizeMode), this.toolResizeMode);
						break;
					case "MdiMergedHistoryList":
						// The merge snapshot comes back as a snapshot, while the "HistoryList"
						// entry below becomes the active history; GetObjectData writes the
						// pre-merge list under that name.
						this.snapShotMdiMergedHistoryList = (HistoryList)Utils.DeserializeProperty(entry, typeof(HistoryList), this.snapShotMdiMergedHistoryList);
						break;
					case "HistoryList":
						this.history = (HistoryList)Utils.DeserializeProperty(entry, typeof(HistoryList), this.history);
						break;
				}
			}
		}

		#endregion // Deserialization Constructor
		#endregion // Constructor/Destructor

		#region Base Class Overrides

		#region Height

		/// <summary>
		/// Gets the current height of the toolbar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int Height
		{
			// Docked or floating toolbars report ActualDockedExtent; any other DockedPosition
			// value falls back to a fixed 100.
			get
			{
				switch (this.DockedPosition)
				{
					case DockedPosition.Top:
					case DockedPosition.Bottom:
					case DockedPosition.Left:
					case DockedPosition.Right:
					case DockedPosition.Floating:
						return this.ActualDockedExtent;
				}

				return 100;
			}
		}
		#endregion // Height

		#region Initialize
		/// <summary>
		/// Initializes the object after it has been assigned to the toolbars manager.
		/// </summary>
		internal override void Initialize(object owner)
		{
			// The base call comes first so ToolbarsManager is available. The deserialized holders
			// are then attached to the manager's Appearances collection. After that, any pending
			// keys are resolved to tools and the navigation button enablement is refreshed.
			base.Initialize(owner);

			if (this.ToolbarsManager != null)
			{
				// initialize the appearance references appropriately
				if (this.appearanceHolder != null)
				{
					this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;
				}

				if (this.activeCaptionAppearanceHolder != null)
				{
					this.activeCaptionAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
				}
				if (this.hotTrackScrollButtonAppearanceHolder != null)
				{
					this.hotTrackScrollButtonAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
				}
				if (this.scrollButtonAppearanceHolder != null)
				{
					this.scrollButtonAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
				}
				if (this.navigationButtonAreaAppearanceHolder != null)
				{
					this.navigationButtonAreaAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
				}
			}

			this.InitializeSerializedToolsFromKey();

			this.VerifyNavigateButtonState();
		}

		#endregion // Initialize

		#region InternalSetFloatingSize

		/// <summary>
		/// Converts a window size into a content size by removing only the header toolbar height,
		/// clamped at 0. Example: 220x400 with a 25-pixel header stores 220x375. The window itself
		/// is then sized by the base.
		/// </summary>
		internal override void InternalSetFloatingSize(Size size)
		{
			if (this.ToolbarsManager != null)
			{
				Size newContentSize = size;

				// subtract the size of the header toolbar
				newContentSize.Height = Math.Max(0, newContentSize.Height - this.HeaderToolbarHeight);

				// store (in the internal property) what we're going to resize the pane to
				this.floatingContentSize = newContentSize;
			}

			// call the base implementation to resize the floating window
			base.InternalSetFloatingSize(size);
		}

		#endregion // InternalSetFloatingSize

		#region InternalSetToolbarSettings

		/// <summary>
		/// Keeps the header toolbar on the same settings object as this toolbar.
		/// </summary>
		internal override void InternalSetToolbarSettings(ToolbarSettings settings)
		{
			base.InternalSetToolbarSettings(settings);

			if (this.headerToolbar != null)
				this.headerToolbar.InternalSetToolbarSettings(settings);
		}

		#endregion // InternalSetToolbarSettings

		#region IsTaskPaneToolbar

		internal override sealed bool IsTaskPaneToolbar
		{
			get { return true; }
		}

		#endregion // IsTaskPaneToolbar

		#region MergeWithChildToolbar

		/// <summary>
		/// A merge toolbar takes over the child task pane's navigation menu settings before the
		/// base merges the tools.
		/// </summary>
		internal override void MergeWithChildToolbar(UltraToolbar childToolbar)
		{
			if (this.IsMdiMergeToolbar)
			{
				// use the navigation menu settings of the child task pane toolbar
				UltraTaskPaneToolbar childTaskPaneToolbar = childToolbar as UltraTaskPaneToolbar;

				if (childTaskPaneToolbar != null)
					this.InternalSetNavigationMenuSettings(childTaskPaneToolbar.NavigationMenuSettings);
			}

			base.MergeWithChildToolbar(childToolbar);
		}

		#endregion // MergeWithChildToolbar

		#region MinimumWidth

		/// <summary>
		/// Gets the minimum width that the toolbar can have when it is docked along the top or bottom of a dockarea.
		/// </summary>
		internal override int MinimumWidth
		{
			// The header's minimum width, widened to the navigation area when that area is shown
			// beside the content.
			get
			{
				int minWidth = this.MinimumHeaderToolbarWidth;

				if (this.ShowNavigationArea)
					minWidth = Math.Max(minWidth, this.NavigationAreaWidth);

				return minWidth;
			}
		}

		#endregion // MinimumWidth

		#region OnAfterMdiMergeChildTools

		/// <summary>
		/// Once merged tools are in place, the selection is resolved from the current history key
		/// and the home tool from its key. Placeholders are allowed here (false), since merged
		/// tools may appear as placeholders.
		/// </summary>
		internal override void OnAfterMdiMergeChildTools()
		{
			base.OnAfterMdiMergeChildTools();

			this.SetSelectedTaskPaneTool(this.FindTaskPaneToolHelper(null, this.History.CurrentItem, false), false);
			this.HomeTaskPaneTool = this.FindTaskPaneToolHelper(null, this.HomeTaskPaneToolKey, false);

			this.VerifyNavigateButtonState();
		}

		#endregion // OnAfterMdiMergeChildTools

		#region OnAfterMdiMergeDisconnect

		internal override void OnAfterMdiMergeDisconnect()
		{
			base.OnAfterMdiMergeDisconnect();

			this.VerifyNavigateButtonState();
		}

		#endregion // OnAfterMdiMergeDisconnect

		#region OnAfterSetUnderlyingToolbar

		/// <summary>
		/// When a merge toolbar loses its underlying toolbar, it stops using borrowed menu
		/// settings.
		/// </summary>
		internal override void OnAfterSetUnderlyingToolbar()
		{
			base.OnAfterSetUnderlyingToolbar();

			if (this.UnderlyingToolbar == null && this.IsMdiMergeToolbar)
				this.InternalSetNavigationMenuSettings(null);
		}

		#endregion // OnAfterSetUnderlyingToolbar

		#region OnBeforeMdiMerge

		/// <summary>
		/// The merged-history snapshot is cloned from the current history only on the first merge;
		/// later merges reuse it. The live history is parked in snapShotNonMdiMergeHistoryList and
		/// the snapshot becomes active, so navigation during the merge does not change the
		/// pre-merge history.
		/// </summary>
		internal override void OnBeforeMdiMerge()
		{
			base.OnBeforeMdiMerge();

			// create a snapshot of the history list at the point before the merge is about to occur
			if (this.snapShotMdiMergedHistoryList == null)
				this.snapShotMdiMergedHistoryList = this.History.Clone() as HistoryList;

			// Save the current history list off and then assign the snapshot that contains all the 
			// non-merge tools.
			//
			this.snapShotNonMdiMergeHistoryList = this.History;

			this.history = this.snapShotMdiMergedHistoryList;
		}

		#endregion // OnBeforeMdiMerge

		#region OnBeforeMdiMergeDisconnect

		/// <summary>
		/// The pre-merge history is restored before anything is resolved against it. Placeholders
		/// are skipped (true), since merged tools are leaving, and the button state is refreshed
		/// last.
		/// </summary>
		internal override void OnBeforeMdiMergeDisconnect()
		{
			base.OnBeforeMdiMergeDisconnect();

			// restore the history list that was in use before the merge
			this.history = this.snapShotNonMdiMergeHistoryList;

			this.SetSelectedTaskPaneTool(this.FindTaskPaneToolHelper(null, this.History.CurrentItem, true), false);
			this.HomeTaskPaneTool = this.FindTaskPaneToolHelper(null, this.HomeTaskPaneToolKey, true);

			this.VerifyNavigateButtonState();
		}

		#endregion // OnBeforeMdiMergeDisconnect

		#region OnBeforeSetUnderlyingToolbar

		/// <summary>
		/// Runs while the old underlying toolbar is still attached. If this toolbar shares the same
		/// menu settings instance with that toolbar, it detaches from it.
		/// </summary>
		internal override void OnBeforeSetUnderlyingToolbar()
		{
			base.OnBeforeSetUnderlyingToolbar();

			if (this.UnderlyingToolbar != null)
			{
				// Make sure the header toolbar has clear its settings, otherwise, after 
				// we've set the underlying toolbar, the header toolbar will work off the underlying
				// settings instead of our settings.
				//
				this.HeaderToolbar.InternalSetToolbarSettings(null);

				UltraTaskPaneToolbar underlyingTaskPaneToolbar = this.UnderlyingToolbar as UltraTaskPaneToolbar;
				if (underlyingTaskPaneToolbar != null && object.ReferenceEquals(this.NavigationMenuSettings, underlyingTaskPaneToolbar.NavigationMenuSettings))
					InternalSetNavigationMenuSettings(null);
			}
		}

		#endregion // OnBeforeSetUnderlyingToolbar

		#region OnBeforeToolRemovedFromCollection

		/// <summary>
		/// Order matters. The removed tool's key is taken out of history first, with consecutive
		/// duplicates collapsed, so the history's current key cannot point back at it. The removed
		/// tool is also passed as toolToIgnore when picking replacements for the selected and home
		/// tools. The base runs last, while the tool is still in the collection.
		/// </summary>
		internal override void OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			// if the tool is in the history, remove it. this will ensure we don't select it in the
			// call to findtaskpanetoolhelper if it is the currently active tool
			this.History.Remove(tool.Key, true);

			// if it was the selected tool, we need to pick a new one
			if (tool == this.SelectedTaskPaneTool)
			{
                ToolBase newTool = this.FindTaskPaneToolHelper(tool, this.history.CurrentItem, false);
                SetSelectedTaskPaneTool(newTool, false);
			}

			// if it was set as the home tool, find a new one
			if (tool == this.HomeTaskPaneTool)
			{
                // A null preferred key makes the helper return the first visible tool other than
                // the one being removed, or null if there is none.
                ToolBase newTool = this.FindTaskPaneToolHelper(tool, null, false);
				this.HomeTaskPaneTool = newTool;
			}

			base.OnBeforeToolRemovedFromCollection(tool, toolsCollection);
		}

		#endregion // OnBeforeToolRemovedFromCollection

		#region OnDispose
		/// <summary>
		/// Cleans up the toolbar.
		/// </summary>
		protected override void OnDispose()
		{
			// Holders are unhooked and reset, and pager handlers are removed before the pager is
			// disposed. Lazily created tools and the header toolbar are disposed and nulled, so a
			// later access would build new ones. The base runs last.
			this.DisposeAppearanceHolder(ref this.activeCaptionAppearanceHolder);
			this.DisposeAppearanceHolder(ref this.appearanceHolder);
			this.DisposeAppearanceHolder(ref this.hotTrackScrollButtonAppearanceHolder);
			this.DisposeAppearanceHolder(ref this.navigationButtonAreaAppearanceHolder);
			this.DisposeAppearanceHolder(ref this.scrollButtonAppearanceHolder);

			if (this.pagerInfo != null)
			{
				this.pagerInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.pagerInfo.PositionInfoChanged -= new EventHandler(this.OnPagerPositionChanged);
				this.pagerInfo.Scrolling -= new System.ComponentModel.CancelEventHandler(this.OnPagerScrolling);
				this.pagerInfo.PagerControlResize -= new PagerControlResizeEventHandler(this.OnPagerInitializeControlSize);
				this.pagerInfo.PaintContentArea -= new PaintEventHandler(this.OnPagerContentAreaPaint);
				this.pagerInfo.Dispose();
				this.pagerInfo = null;
			}

			if (this.closeButtonTool != null)
			{
				this.closeButtonTool.Dispose();
				this.closeButtonTool = null;
			}

			if (this.navigateHomeTool != null)
			{
				this.navigateHomeTool.Dispose();
				this.navigateHomeTool = null;
			}

			if (this.navigatePreviousTool != null)
			{
				this.navigatePreviousTool.Dispose();
				this.navigatePreviousTool = null;
			}

			if (this.navigateNextTool != null)
			{
				this.navigateNextTool.Dispose();
				this.navigateNextTool = null;
			}

			if (this.headerToolbar != null)
			{
				this.headerToolbar.Dispose();
				this.headerToolbar = null;
			}

			// disconnect the home/selected tools
			this.homeTaskPaneTool = null;
			this.selectedTaskPaneTool = null;

			base.OnDispose();
		}
		#endregion // OnDispose

		#region OnObjectPropChanged

		/// <summary>
		/// Notifies the object of a property change.
		/// </summary>
		/// <param name="propChange">Information about the change.</param>
		protected override void OnObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			// On a docking change, the menu width cap is applied or cleared using the same rule as
			// in NavigationMenuTool. Reading NavigationMenuTool here creates the menu tool if it
			// does not exist yet.
			if (propChange.PropId is PropertyIds)
			{
				PropertyIds id = (PropertyIds)propChange.PropId;
				switch (id)
				{
					case PropertyIds.DockedPosition:
						{
							DockedPosition dockedPosition = this.DockedPosition;
							if (dockedPosition == DockedPosition.Top || dockedPosition == DockedPosition.Bottom)
							{
								// limit the width of the menu when docked horizontally
								this.NavigationMenuTool.SharedProps.MaxWidth = MaxHorizontalDockedMenuWidth;
							}
							else
							{
								// don't limit the width of the menu
								this.NavigationMenuTool.SharedProps.ResetMaxWidth();
							}
							break;
						}
				}
			}

			base.OnObjectPropChanged(propChange);
		}

		#endregion // OnObjectPropChanged

		#region OnAddedToCollection
		/// <summary>
		/// Invoked when the toolbar is added to a collection.
		/// </summary>
		/// <param name="primaryCollection">The collection the toolbar was added to.</param>
		protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
			// Pending keys are resolved only when the toolbar lands in its primary collection,
			// where Tools and the manager are available.
			base.OnAddedToCollection(primaryCollection);

			if (this.PrimaryCollection == primaryCollection)
			{
				this.InitializeSerializedToolsFromKey();
				this.VerifyNavigateButtonState();
			}
		}
		#endregion // OnAddedToCollection

		#region OnResizeBegin

		/// <summary>
		/// Both values are computed fresh (the caches are still unset at this point) and then
		/// frozen for the whole resize, before the base begins it.
		/// </summary>
		internal override void OnResizeBegin()
		{
			this.cachedHeaderHeight = this.HeaderToolbarHeight;
			this.cachedMinimumHeaderWidth = this.CalculateMinimumHeaderToolbarWidth();

			base.OnResizeBegin();
		}

		#endregion // OnResizeBegin

		#region OnResizeEnd

		/// <summary>
		/// Clearing the caches makes later reads measure the header again.
		/// </summary>
		internal override void OnResizeEnd()
		{
			this.cachedMinimumHeaderWidth = CachedValueIsNotSet;
			this.cachedHeaderHeight = CachedValueIsNotSet;

			base.OnResizeEnd();
		}

		#endregion // OnResizeEnd

		#region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a property on a sub object associated with the toolbar has changed.
		/// </summary>
		/// <param name="propChange">Describes the property change.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
            // The menu's MenuSettings change is checked first and re-raised as
            // TaskPaneToolbarNavigationMenuSettings. Any other change from the header toolbar,
            // menu, label or pager is dropped. Changes to a root appearance are re-raised under
            // that appearance's own property id. Anything else goes to the base. Moving the
            // header-tool filter above the first test would swallow menu settings changes.
            if (propChange.Source == this.navigationMenuTool &&
                (PropertyIds)propChange.PropId == PropertyIds.MenuSettings)
            {
                base.NotifyPropChange(PropertyIds.TaskPaneToolbarNavigationMenuSettings, propChange);
            }
            else
            if (propChange.Source == this.headerToolbar ||
                propChange.Source == this.navigationMenuTool ||
                propChange.Source == this.navigationLabelTool)
            {
                // filter out stuff coming from the tools
            }
            else if (this.pagerInfo == propChange.Source)
            {
            }
            else if (this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance)
            {
                base.NotifyPropChange(PropertyIds.Appearance, propChange);
            }
            else if (this.HasActiveCaptionAppearance && propChange.Source == this.activeCaptionAppearanceHolder.RootAppearance)
            {
                base.NotifyPropChange(PropertyIds.ActiveCaptionAppearance, propChange);
            }
            else if (this.HasNavigationButtonAreaAppearance && propChange.Source == this.navigationButtonAreaAppearanceHolder.RootAppearance)
            {
                base.NotifyPropChange(PropertyIds.NavigationButtonAreaAppearance, propChange);
            }
            else if (this.HasScrollButtonAppearance && propChange.Source == this.scrollButtonAppearanceHolder.RootAppearance)
            {
                base.NotifyPropChange(PropertyIds.ScrollButtonAppearance, propChange);
            }
            else if (this.HasHotTrackScrollButtonAppearance && propChange.Source == this.hotTrackScrollButtonAppearanceHolder.RootAppearance)
            {
                base.NotifyPropChange(PropertyIds.HotTrackScrollButtonAppearance, propChange);
            }
			else
			{
				base.OnSubObjectPropChanged(propChange);
			}
		}

		#endregion // OnSubObjectPropChanged

		#region OnToolAddedToCollection
		/// <summary>
		/// With a manager present, the first tool added becomes both selected and home. This goes
		/// through the setters, which look the tool up in Tools by key, so the
		/// BeforeTaskPaneToolSelected event can cancel the selection.
		/// </summary>
		internal override void OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			if (this.ToolbarsManager != null)
			{
				if (this.SelectedTaskPaneTool == null)
					this.SelectedTaskPaneTool = tool;

				if (this.HomeTaskPaneTool == null)
					this.HomeTaskPaneTool = tool;
			}

			base.OnToolAddedToCollection(tool, toolsCollection);
		}

		#endregion // OnToolAddedToCollection

		#region OnUnderlyingToolbarPropChanged
		/// <summary>
		/// Nothing is copied until the manager has finished initializing. For task-pane-specific
		/// property ids, the value is copied from the underlying toolbar when that toolbar is a
		/// task pane toolbar; otherwise nothing happens for those ids. Tools are copied as keys, so
		/// they resolve against this toolbar's own Tools.
		/// </summary>
		internal override void OnUnderlyingToolbarPropChanged(PropChangeInfo propChangeInfo)
		{
			if (this.ToolbarsManager == null || !this.ToolbarsManager.Initialized)
				return;

			if (!(propChangeInfo.Source is UltraToolbar))
				return;

			UltraTaskPaneToolbar underlyingTaskPaneToolbar = propChangeInfo.Source as UltraTaskPaneToolbar;

			switch ((PropertyIds)propChangeInfo.PropId)
			{
				case PropertyIds.DockedContentExtent:
					if (underlyingTaskPaneToolbar != null)
						this.DockedContentExtent = underlyingTaskPaneToolbar.DockedContentExtent;
					break;
				case PropertyIds.DockedContentExtentMin:
					if (underlyingTaskPaneToolbar != null)
						this.DockedContentExtentMin = underlyingTaskPaneToolbar.DockedContentExtentMin;
					break;
				case PropertyIds.DockedContentExtentMax:
					if (underlyingTaskPaneToolbar != null)
						this.DockedContentExtentMax = underlyingTaskPaneToolbar.DockedContentExtentMax;
					break;
				case PropertyIds.FloatingContentSize:
					if (underlyingTaskPaneToolbar != null)
						this.FloatingContentSize = underlyingTaskPaneToolbar.FloatingContentSize;
					break;
				case PropertyIds.FloatingContentSizeMin:
					if (underlyingTaskPaneToolbar != null)
						this.FloatingContentSizeMin = underlyingTaskPaneToolbar.FloatingContentSizeMin;
					break;
				case PropertyIds.FloatingContentSizeMax:
					if (underlyingTaskPaneToolbar != null)
						this.FloatingContentSizeMax = underlyingTaskPaneToolbar.FloatingContentSizeMax;
					break;
				case PropertyIds.SelectedTaskPaneTool:
					if (underlyingTaskPaneToolbar != null)
						this.SelectedTaskPaneToolKey = underlyingTaskPaneToolbar.SelectedTaskPaneToolKey;
					break;
				case PropertyIds.HomeTaskPaneTool:
					if (underlyingTaskPaneToolbar != null)
						this.HomeTaskPaneToolKey = underlyingTaskPaneToolbar.HomeTaskPaneToolKey;
					break;
				case PropertyIds.AllowResize:
					if (underlyingTaskPaneToolbar != null)
						this.AllowResize = underlyingTaskPaneToolbar.AllowResize;
					break;
				case PropertyIds.NavigationButtonStyle:
					if (underlyingTaskPaneToolbar != null)
						this.NavigationButtonStyle = underlyingTaskPaneToolbar.NavigationButtonStyle;
					break;
				case PropertyIds.ShowHomeButton:
					if (underlyingTaskPaneToolbar != null)
						this.ShowHomeButton = underlyingTaskPaneToolbar.ShowHomeButton;
					break;
				default:
					base.OnUnderlyingToolbarPropChanged(propChangeInfo);
					break;
			}
		}
		#endregion //OnUnderlyingToolbarPropChanged

		#region Reset
		/// <summary>
		/// Resets the object to its default state.
		/// </summary>
		public override void Reset()
		{
			// Each Reset call goes through its setter or holder and raises its own notification;
			// the selected and home tools are not reset here.
			base.Reset();

			this.ResetAppearance();

			this.ResetNavigationButtonAreaAppearance();

			this.ResetActiveCaptionAppearance();
			this.ResetScrollButtonAppearance();
			this.ResetHotTrackScrollButtonAppearance();

			this.ResetAllowResize();
			this.ResetDockedContentExtent();
			this.ResetDockedContentExtentMin();
			this.ResetDockedContentExtentMax();
			this.ResetFloatingContentSize();
			this.ResetFloatingContentSizeMin();
			this.ResetFloatingContentSizeMax();
			this.ResetNavigationButtonStyle();
			this.ResetNavigationMenuSettings();
			this.ResetShowHomeButton();
			this.ResetToolResizeMode();

			this.ResetAllowNavigationViaMenu();
		}

		#endregion // Reset

		#region ShouldSerialize

		/// <summary>
		/// Determines if the property should be serialized by the <see cref="UltraToolbarsManager"/> designer.
		/// </summary>
		/// <returns>True if the property should be serialized; otherwise false.</returns>
		public override bool ShouldSerialize()
		{
			// True when any property of this class or of the base differs from its default; the
			// selected and home tools are not part of this check.
			return
				this.ShouldSerializeAppearance() ||
				this.ShouldSerializeNavigationButtonAreaAppearance() ||
				this.ShouldSerializeActiveCaptionAppearance() ||
				this.ShouldSerializeScrollButtonAppearance() ||
				this.ShouldSerializeHotTrackScrollButtonAppearance() ||
				this.ShouldSerializeAllowResize() ||
				this.ShouldSerializeDockedContentExtent() ||
				this.ShouldSerializeDockedContentExtentMax() ||
				this.ShouldSerializeDockedContentExtentMin() ||
				this.ShouldSerializeNavigationButtonStyle() ||
				this.ShouldSerializeNavigationMenuSettings() ||
				this.ShouldSerializeShowHomeButton() ||
				this.ShouldSerializeToolResizeMode() ||
				this.ShouldSerializeAllowNavigationViaMenu() ||
				this.ShouldSerializeFloatingContentSize() ||
				this.ShouldSerializeFloatingContentSizeMax() ||
				this.ShouldSerializeFloatingContentSizeMin() ||
				base.ShouldSerialize();
		}

		#endregion // ShouldSerialize

		#region Width

		/// <summary>
		/// Gets the current width of the toolbar.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int Width
		{
			// Fixed at 0 whatever the docking, unlike Height.
			get { return 0; }
		}
		#endregion // Width

		#endregion // Base Class Overrides

		#region Overridden Properties

		#region UIElementType

		internal override Type UIElementType
		{
			get { return typeof(TaskPaneToolbarUIElement); }
		}

		#endregion // UIElementType

		#region UIRole

		/// <summary>
		/// Returns the UIRole object associated with the object.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			// The app-styling role is looked up through the manager for the task pane role.
			get { return StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.TaskPane); }
		}
		#endregion // UIRole

		#region ShowFloatingWindowCaption

		internal override bool ShowFloatingWindowCaption { get { return false; } }
		#endregion // ShowFloatingWindowCaption

		#endregion // Overridden Properties

		#region Properties

		#region Public Properties

		#region Appearance

		/// <summary>
		/// Returns or sets a structure that contains appearance-related properties of the object (see Remarks).
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Appearance</b> property provides access to an <see cref="Appearance"/> object that stores attributes such as back color, font, and image associated with the object.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			// Reading Appearance creates an empty holder if needed, so use HasAppearance to test
			// for an appearance without creating one.
			get
			{
				if (this.appearanceHolder == null)
					this.CreateAppearanceHolder(ref this.appearanceHolder);

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Assigning the appearance already held is a no-op and raises no notification.
				if (this.appearanceHolder != null && this.appearanceHolder.HasAppearance && value == this.appearanceHolder.Appearance)
					return;

				this.SetAppearanceHolder(ref this.appearanceHolder, value);
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}
		/// <summary>
		/// Returns true if the object has an <see cref="Infragistics.Win.Appearance"/> instance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Indicates if this object has an Appearance.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearance()
		{
			// Unlike the getter, this check creates no holder.
			return this.appearanceHolder != null && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="UltraTaskPaneToolbar.Appearance"/> property to its default value.
		/// </summary>
		public void ResetAppearance()
		{
			// Resets and notifies only when an appearance exists, so resetting an untouched
			// property raises nothing.
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}
		#endregion // Appearance

		#region NavigationButtonAreaAppearance

		/// <summary>
		/// Returns or sets a structure that contains appearance-related properties of the navigation button area (see Remarks).
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Appearance</b> property provides access to an <see cref="Appearance"/> object that stores attributes such as back color, font, and image associated with the object.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_NavigationButtonAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase NavigationButtonAreaAppearance
		{
			get
			{
				if (this.navigationButtonAreaAppearanceHolder == null)
					this.CreateAppearanceHolder(ref this.navigationButtonAreaAppearanceHolder);

				// Same lazy holder pattern as Appearance. Changes inside it come back through
				// OnSubObjectPropChanged as NavigationButtonAreaAppearance, and
				// ResolveNavigationAreaAppearance merges it.
				return this.navigationButtonAreaAppearanceHolder.Appearance;
			}
			set
			{
				if (this.navigationButtonAreaAppearanceHolder != null && this.navigationButtonAreaAppearanceHolder.HasAppearance && value == this.navigationButtonAreaAppearanceHolder.Appearance)
					return;

				this.SetAppearanceHolder(ref this.navigationButtonAreaAppearanceHolder, value);
				this.NotifyPropChange(PropertyIds.NavigationButtonAreaAppearance);
			}
		}
		/// <summary>
		/// Returns true if the object has an <see cref="Infragistics.Win.Appearance"/> instance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationButtonAreaAppearance
		{
			get { return this.navigationButtonAreaAppearanceHolder != null && this.navigationButtonAreaAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Indicates if this object has an Appearance.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeNavigationButtonAreaAppearance()
		{
			return this.navigationButtonAreaAppearanceHolder != null && this.navigationButtonAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="UltraTaskPaneToolbar.NavigationButtonAreaAppearance"/> property to its default value.
		/// </summary>
		public void ResetNavigationButtonAreaAppearance()
		{
			if (this.HasNavigationButtonAreaAppearance)
			{
				this.navigationButtonAreaAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.NavigationButtonAreaAppearance);
			}
		}
		#endregion // NavigationButtonAreaAppearance

		#region ActiveCaptionAppearance

		/// <summary>
		/// Returns a structure that contains appearance-related properties of the object when it is in an active caption (see Remarks).
		/// </summary>
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_ActiveCaptionAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ActiveCaptionAppearance
		{
			get
			{
				if (this.activeCaptionAppearanceHolder == null)
					this.CreateAppearanceHolder(ref this.activeCaptionAppearanceHolder);

				// Same lazy holder pattern as Appearance, reported as ActiveCaptionAppearance.
				return this.activeCaptionAppearanceHolder.Appearance;
			}
			set
			{
				if (this.activeCaptionAppearanceHolder != null && this.activeCaptionAppearanceHolder.HasAppearance && value == this.activeCaptionAppearanceHolder.Appearance)
					return;

				this.SetAppearanceHolder(ref this.activeCaptionAppearanceHolder, value);
				this.NotifyPropChange(PropertyIds.ActiveCaptionAppearance);
			}
		}
		/// <summary>
		/// Returns true if the object has an <see cref="Infragistics.Win.Appearance"/> instance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActiveCaptionAppearance
		{
			get { return this.activeCaptionAppearanceHolder != null && this.activeCaptionAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Indicates if this object has an Appearance.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeActiveCaptionAppearance()
		{
			return this.activeCaptionAppearanceHolder != null && this.activeCaptionAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="UltraTaskPaneToolbar.ActiveCaptionAppearance"/> property to its default value.
		/// </summary>
		public void ResetActiveCaptionAppearance()
		{
			if (this.HasActiveCaptionAppearance)
			{
				this.activeCaptionAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.ActiveCaptionAppearance);
			}
		}
		#endregion // ActiveCaptionAppearance

		#region ScrollButtonAppearance

		/// <summary>
		/// Returns a structure that contains appearance-related properties of the object used to render the scroll buttons (see Remarks).
		/// </summary>
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_ScrollButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ScrollButtonAppearance
		{
			get
			{
				if (this.scrollButtonAppearanceHolder == null)
					this.CreateAppearanceHolder(ref this.scrollButtonAppearanceHolder);

				// Merged into the pager's scroll buttons through
				// OnResolvePagerScrollButtonAppearance, after the underlying toolbar's value.
				return this.scrollButtonAppearanceHolder.Appearance;
			}
			set
			{
				if (this.scrollButtonAppearanceHolder != null && this.scrollButtonAppearanceHolder.HasAppearance && value == this.scrollButtonAppearanceHolder.Appearance)
					return;

				this.SetAppearanceHolder(ref this.scrollButtonAppearanceHolder, value);
				this.NotifyPropChange(PropertyIds.ScrollButtonAppearance);
			}
		}
		/// <summary>
		/// Returns true if the object has an <see cref="Infragistics.Win.Appearance"/> instance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasScrollButtonAppearance
		{
			get { return this.scrollButtonAppearanceHolder != null && this.scrollButtonAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Indicates if this object has an Appearance.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeScrollButtonAppearance()
		{
			return this.scrollButtonAppearanceHolder != null && this.scrollButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="UltraTaskPaneToolbar.ScrollButtonAppearance"/> property to its default value.
		/// </summary>
		public void ResetScrollButtonAppearance()
		{
			if (this.HasScrollButtonAppearance)
			{
				this.scrollButtonAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.ScrollButtonAppearance);
			}
		}
		#endregion // ScrollButtonAppearance

		#region HotTrackScrollButtonAppearance

		/// <summary>
		/// Returns a structure that contains appearance-related properties of the object used to render the scroll buttons when they are hot tracked (see Remarks).
		/// </summary>
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_HotTrackScrollButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackScrollButtonAppearance
		{
			get
			{
				if (this.hotTrackScrollButtonAppearanceHolder == null)
					this.CreateAppearanceHolder(ref this.hotTrackScrollButtonAppearanceHolder);

				// Merged into the pager's hot-tracked scroll buttons through
				// OnResolvePagerHotTrackScrollButtonAppearance.
				return this.hotTrackScrollButtonAppearanceHolder.Appearance;
			}
			set
			{
				if (this.hotTrackScrollButtonAppearanceHolder != null && this.hotTrackScrollButtonAppearanceHolder.HasAppearance && value == this.hotTrackScrollButtonAppearanceHolder.Appearance)
					return;

				this.SetAppearanceHolder(ref this.hotTrackScrollButtonAppearanceHolder, value);
				this.NotifyPropChange(PropertyIds.HotTrackScrollButtonAppearance);
			}
		}

		/// <summary>
		/// Returns true if the object has an <see cref="Infragistics.Win.Appearance"/> instance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackScrollButtonAppearance
		{
			get { return this.hotTrackScrollButtonAppearanceHolder != null && this.hotTrackScrollButtonAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Indicates if this object has an Appearance.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeHotTrackScrollButtonAppearance()
		{
			return this.hotTrackScrollButtonAppearanceHolder != null && this.hotTrackScrollButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="UltraTaskPaneToolbar.HotTrackScrollButtonAppearance"/> property to its default value.
		/// </summary>
		public void ResetHotTrackScrollButtonAppearance()
		{
			if (this.HasHotTrackScrollButtonAppearance)
			{
				this.hotTrackScrollButtonAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.HotTrackScrollButtonAppearance);
			}
		}
		#endregion // HotTrackScrollButtonAppearance

		#region AllowNavigationViaMenu

		/// <summary>
		/// Specifies whether a navigation menu will be displayed in the toolbar when multiple <see cref="TaskPaneTool"/> instances are visible in the toolbar.
		/// </summary>
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_AllowNavigationViaMenu")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowNavigationViaMenu
		{
			get
			{
				return this.allowNavigationViaMenu;
			}
			set
			{
				if (value == this.allowNavigationViaMenu)
					return;

				// The equality check comes first, so assigning the current value never reaches
				// VerifyCanBeModified.
				this.VerifyCanBeModified();
				this.allowNavigationViaMenu = value;
				this.NotifyPropChange(PropertyIds.AllowNavigationViaMenu);
			}
		}

		/// <summary>
		/// Indicates if the property needs to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAllowNavigationViaMenu()
		{
			return this.allowNavigationViaMenu != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the <see cref="UltraTaskPaneToolbar.AllowNavigationViaMenu"/> property to its default value.
		/// </summary>
		public void ResetAllowNavigationViaMenu()
		{
			this.AllowNavigationViaMenu = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Gets the resolved value for the <see cref="UltraTaskPaneToolbar.AllowNavigationViaMenu"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AllowNavigationViaMenuResolved
		{
			// Explicit True or False wins at run time. Default enables the menu only when more
			// than one tool is visible. Example: Default with two visible tools gives true; with
			// one, false.
			get
			{
				// without a manager or at design time, navigation via the menu is always allowed
				if (this.ToolbarsManager == null || this.ToolbarsManager.IsDesignMode)
					return true;

				DefaultableBoolean setting = this.allowNavigationViaMenu;

				switch (setting)
				{
					case DefaultableBoolean.True:
						return true;

					case DefaultableBoolean.False:
						return false;

					default:
						return this.HasMultipleVisibleTaskPaneTools;
				}
			}
		}
		#endregion // AllowNavigationViaMenu

		#region AllowResize

		/// <summary>
		/// Specifies whether the Task Pane can be resized. 
		/// </summary>
		[LocalizedDescription("LD_UltraTaskPaneToolbar_P_AllowResize")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowResize
		{
			get
			{
				return this.allowResize;
			}
			set
			{
				if (value == this.allowResize)
					return;

				// Only a real change is checked and stored; ActualDockedExtent,
				// MinimumDockedExtent and MaximumDockedExtent add the splitter when this is true.
				this.VerifyCanBeModified();
				this.allowResize = value;
				this.NotifyPropChange(PropertyIds.AllowResize);
			}
		}

		/// <summary>
		/// Indicates if the property needs to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAllowResize()
		{
			return this.allowResize != UltraTaskPaneToolbar.AllowResizeDefault;
		}

		/// <summary>
		/// Resets the <see cref="UltraTaskPaneToolbar.AllowResize"/> property to its default value.
		/// </summary>
		public void ResetAllowResize()
		{
			this.AllowResize = UltraTaskPaneToolbar.AllowResizeDefault;
		}


    /// <summary>
    /// Internal helper property.
    /// </summary>
    internal bool AllowResizeResolved
    {
      // At design time the stored value is ignored: the splitter is available unless the toolbar
      // is inherited.
      get
      {
        // in design mode the splitter is available unless the toolbar is inherited
        bool isDesignMode = this.ToolbarsManager != null && this.ToolbarsManager.IsDesignMode;

        if (isDesignMode)
          return !this.Inherited;

        return this.allowResize;
      }
    }

    #endregion // AllowResize

    #region DockedContentExtent

    /// <summary>
    /// Determines the default size of the task pane toolbar when it is docked.
    /// </summary>
    [LocalizedDescription("LD_UltraTaskPaneToolbar_P_DockedContentExtent")]
    [LocalizedCategory("LC_Appearance")]
    public int DockedContentExtent
    {
      get
      {
        return this.dockedContentExtent;
      }
      set
      {
        // The equality check comes before VerifyCanBeModified, and negative extents throw; the
        // message names 0 as the lower bound.
        if (value == this.dockedContentExtent)
          return;

        this.VerifyCanBeModified();

        if (value < 0)
          throw new ArgumentOutOfRangeException("DockedContentExtent", value, string.Format(SR.GetString("LE_ArgumentOutOfRange_ValueTooLow"), "DockedContentExtent", DockedContentExtentMinMaxDefault));

        this.dockedContentExtent = value;
        this.NotifyPropChange(PropertyIds.DockedContentExtent);
      }
    }

    /// <summary>
    /// Indicates if the property needs to be serialized.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeDockedContentExtent()
    {
      return this.dockedContentExtent != UltraTaskPaneToolbar.DockedContentExtentDefault;
    }

    /// <summary>
    /// Resets the <see cref="DockedContentExtent"/> property to its default value.
    /// </summary>
    public void ResetDockedContentExtent()
    {
      this.DockedContentExtent = UltraTaskPaneToolbar.DockedContentExtentDefault;
    }
    #endregion // DockedContentExtent

    #region DockedContentExtentMin

    /// <summary>
    /// Indicates the minimum height (if the toolbar is docked along the top or bottom of the dock area) or width (if the toolbar is docked along the left or right edge of the dock area) that the task pane can be shrunk to when it is docked.
    /// </summary>
    [LocalizedDescription("LD_UltraTaskPaneToolbar_P_DockedContentExtentMin")]
    [LocalizedCategory("LC_Appearance")]
    public int DockedContentExtentMin
    {
      get
      {
        return this.dockedContentExtentMin;
      }
      set
      {
        if (value == this.dockedContentExtentMin)
          return;

        this.VerifyCanBeModified();

        // Negative minimums throw; MinimumDockedExtent adds the header height or widens to the
        // header width on top of this value.
        if (value < 0)
          throw new ArgumentOutOfRangeException("DockedContentExtentMin", value, string.Format(SR.GetString("LE_ArgumentOutOfRange_ValueTooLow"), "DockedContentExtentMin", DockedContentExtentMinMaxDefault));

        this.dockedContentExtentMin = value;
        this.NotifyPropChange(PropertyIds.DockedContentExtentMin);
      }
    }

    /// <summary>
    /// Indicates if the property needs to be serialized.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeDockedContentExtentMin()
    {
      return this.dockedContentExtentMin != DockedContentExtentMinMaxDefault;
    }

    /// <summary>
    /// Resets the <see cref="UltraTaskPaneToolbar.DockedContentExtentMin"/> property to its default value.
    /// </summary>
    public void ResetDockedContentExtentMin()
    {
      this.DockedContentExtentMin = DockedContentExtentMinMaxDefault;
    }
    #endregion // DockedContentExtentMin

    #region DockedContentExtentMax

    /// <summary>
    /// Indicates the maximum extent of the content area of the task pane when it is docked. A value of 0 means there is no maximum.
    /// </summary>
    [LocalizedDescription("LD_UltraTaskPaneToolbar_P_DockedContentExtentMax")]
    [LocalizedCategory("LC_Appearance")]
    public int DockedContentExtentMax
    {
      get
      {
        return this.dockedContentExtentMax;
      }
      set
      {
        if (value == this.dockedContentExtentMax)
          return;

        this.VerifyCanBeModified();

        // Negative values throw; 0 is the "no maximum" value.
        if (value < 0)
          throw new ArgumentOutOfRangeException("DockedContentExtentMax", value, string.Format(SR.GetString("LE_ArgumentOutOfRange_ValueTooLow"), "DockedContentExtentMax", DockedContentExtentMinMaxDefault));

        this.dockedContentExtentMax = value;
        this.NotifyPropChange(PropertyIds.DockedContentExtentMax);
      }
    }

    /// <summary>
    /// Indicates if the property needs to be serialized.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeDockedContentExtentMax()
    {
      return this.dockedContentExtentMax != DockedContentExtentMinMaxDefault;
    }

    /// <summary>
    /// Resets the <see cref="UltraTaskPaneToolbar.DockedContentExtentMax"/> property to its default value.
    /// </summary>
    public void ResetDockedContentExtentMax()
    {
      this.DockedContentExtentMax = DockedContentExtentMinMaxDefault;
    }
    #endregion // DockedContentExtentMax

    #region FloatingContentSize

    /// <summary>
    /// Gets/sets the size of the content area of the floating task pane toolbar.
    /// </summary>
    [LocalizedDescription("LD_UltraTaskPaneToolbar_P_FloatingContentSize")]
    [LocalizedCategory("LC_Appearance")]
    [RefreshProperties(RefreshProperties.Repaint)]
    public System.Drawing.Size FloatingContentSize
    {
      get
      {
        return this.floatingContentSize;
      }
      set
      {
        if (value == this.floatingContentSize)
          return;

        this.VerifyCanBeModified();

        // Negative components throw. The runtime floating size is then cleared through the base
        // method directly, not through this class's override, which would otherwise write a
        // header-adjusted empty size into floatingContentSize.
        if (value.Width < 0 || value.Height < 0)
          throw new ArgumentOutOfRangeException("FloatingContentSize", value, string.Format(SR.GetString("LE_ArgumentOutOfRange_ValueTooLow"), "FloatingContentSize", Size.Empty));

        // clear the runtime size since if the designer specifies a value for this property
        // it should "reset" the runtime size and we'll pick it up using the FloatingContentSize
        base.InternalSetFloatingSize(Size.Empty);
        this.floatingContentSize = value;
        this.NotifyPropChange(PropertyIds.FloatingContentSize);
      }
    }

    /// <summary>
    /// Indicates if the property needs to be serialized.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeFloatingContentSize()
    {
      return this.floatingContentSize != UltraTaskPaneToolbar.FloatingContentSizeDefault;
    }

    /// <summary>
    /// Resets the <see cref="FloatingContentSize"/> property to its default value.
    /// </summary>
    public void ResetFloatingContentSize()
    {
      this.FloatingContentSize = UltraTaskPaneToolbar.FloatingContentSizeDefault;
    }
    #endregion // FloatingContentSize

    #region FloatingContentSizeMin

    /// <summary>
    /// Indicates the minimum width and height that be applied to a <see cref="UltraTaskPaneToolbar" /> floating window by dragging the tool window grip handle.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    /// Thrown when the width or height is less than 0.
    /// </exception>
    [LocalizedDescription("LD_UltraTaskPaneToolbar_P_FloatingContentSizeMin")]
    [LocalizedCategory("LC_Behavior")]
    public System.Drawing.Size FloatingContentSizeMin
    {
      get
      {
        return this.floatingContentSizeMin;
      }
      set
      {
        if (value == this.floatingContentSizeMin)
          return;

        // Negative components throw; a 0 component is later treated as "no minimum" in that
        // dimension.
        if (value.Width < 0 || value.Height < 0)
          throw new ArgumentOutOfRangeException("FloatingContentSizeMin", value, string.Format(SR.GetString("LE_ArgumentOutOfRange_ValueTooLow"), "FloatingContentSizeMin", Size.Empty));

        this.floatingContentSizeMin = value;
        this.NotifyPropChange(PropertyIds.FloatingContentSizeMin);
      }
    }

    /// <summary>
    /// Indicates if the property needs to be serialized.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeFloatingContentSizeMin()
    {
      return this.floatingContentSizeMin != UltraTaskPaneToolbar.FloatingContentSizeDefault;
    }

    /// <summary>
    /// Resets the <see cref="FloatingContentSizeMin"/> property to its default value.
    /// </summary>
    public void ResetFloatingContentSizeMin()
    {
      this.FloatingContentSizeMin = UltraTaskPaneToolbar.FloatingContentSizeDefault;
    }
    #endregion // FloatingContentSizeMin

    #region FloatingContentSizeMax

    /// <summary>
    /// Indicates the maximum width and height that be applied to a <see cref="UltraTaskPaneToolbar" /> floating window by dragging the tool window grip handle.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    /// Thrown when the width or height is less than 0.
    /// </exception>
    /// <remarks>
    /// <p class="body">A width or height of 0 is ignored.</p>
    /// </remarks>
    [LocalizedDescription("LD_UltraTaskPaneToolbar_P_FloatingContentSizeMax")]
    [LocalizedCategory("LC_Behavior")]
    public System.Drawing.Size FloatingContentSizeMax
    {
      get
      {
        return this.floatingContentSizeMax;
      }
      set
      {
        if (value == this.floatingContentSizeMax)
          return;

        // Negative components throw. Zero components are skipped by EnforceFloatingSizeMinMax and
        // CalculateFloatingWindowSize.
        if (value.Width < 0 || value.Height < 0)
          throw new ArgumentOutOfRangeException("FloatingContentSizeMax", value, string.Format(SR.GetString("LE_ArgumentOutOfRange_ValueTooLow"), "FloatingContentSizeMax", Size.Empty));

        this.floatingContentSizeMax = value;
        this.NotifyPropChange(PropertyIds.FloatingContentSizeMax);
      }
    }

    /// <summary>
    /// Indicates if the property needs to be serialized.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeFloatingContentSizeMax()
    {
      return this.floatingContentSizeMax != UltraTaskPaneToolbar.FloatingContentSizeDefault;
    }

    /// <summary>
    /// Resets the <see cref="FloatingContentSizeMax"/> property to its default value.
    /// </summary>
    public void ResetFloatingContentSizeMax()
    {
      this.FloatingContentSizeMax = UltraTaskPaneToolbar.FloatingContentSizeDefault;
    }
    #endregion // FloatingContentSizeMax

    #region HomeTaskPaneTool

    /// <summary>
    /// Returns or sets the <see cref="TaskPaneTool"/> that is the home tool for the <see cref="UltraTaskPaneToolbar"/>.
    /// </summary>
    [LocalizedCategory("LC_Behavior")]
    [LocalizedDescription("LD_UltraTaskPaneToolbar_P_HomeTaskPaneTool")]
    [TypeConverter(typeof(TaskPaneToolPropertyTypeConverter))]
    [Editor(typeof(TaskPaneToolPropertyUITypeEditor), typeof(UITypeEditor))]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ToolBase HomeTaskPaneTool
    {
      get
      {
        return this.homeTaskPaneTool;
      }
      set
      {
        // Accepted values are null, a TaskPaneTool, a tool whose UnderlyingTool is a TaskPaneTool,
        // or an MdiMergePlaceholderTool with no underlying tool; anything else throws.
        if (homeTaskPaneTool == value)
          return;

        if (value != null &&
            !(value is TaskPaneTool) &&
            !(value.UnderlyingTool is TaskPaneTool))
        {
          if (!(value is MdiMergePlaceholderTool) || value.UnderlyingTool != null)
            throw new ArgumentException(SR.GetString("LE_V2_Exception_125", "HomeTaskPaneTool"));
        }

        if (value != null)
        {
          // The tool is looked up by key, and the instance from this toolbar's Tools replaces the
          // one passed in. A manager-attached toolbar throws when the key is not found.
          int index = this.Tools.IndexOf(value.Key);

          if (index < 0 && this.ToolbarsManager != null)
            throw new ArgumentException(SR.GetString("LE_V2_Exception_126"));

          // get the tool instance associated with the toolbar
          value = this.Tools[index];
        }

        this.homeTaskPaneTool = value;
        // The reference now stands for the home tool, so the pending key is dropped.
        this.homeTaskPaneToolKey = null;

        this.VerifyNavigateButtonState();

        this.NotifyPropChange(PropertyIds.HomeTaskPaneTool);
      }
    }

    /// <summary>
    /// Indicates if a home task pane tool has been assigned.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeHomeTaskPaneTool()
    {
      // Serialization writes the key (HomeTaskPaneToolKey) rather than the tool.
      return this.HomeTaskPaneTool != null;
    }

		/// <summary>
		/// Used during serialization and deserialization to store/retrieve the key of the tool that is represented by the <see cref="HomeTaskPaneTool"/>.
		/// </summary>
		/// <seealso cref="HomeTaskPaneTool"/>
		[DefaultValue(null)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string HomeTaskPaneToolKey 
		{
			get
			{
				// A resolved reference wins; otherwise the key still waiting to be resolved is
				// returned.
				if (this.homeTaskPaneTool != null)
					return this.homeTaskPaneTool.Key;

				return this.homeTaskPaneToolKey;
			}
			set
			{
				// The key is stored and then resolved at once if possible; if the tool is not in
				// Tools yet, the key stays pending for Initialize or OnAddedToCollection.
				this.homeTaskPaneToolKey = value;

				this.InitializeSerializedToolsFromKey();
			}
		}
    #endregion // HomeTaskPaneTool

    #region IsActive

    /// <summary>
    /// Indicates if the toolbar is the active task pane toolbar or not.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsActive
    {
      get
      {
        if (this.ToolbarsManager == null)
          return false;

        // False without a manager; otherwise the manager decides. This value controls whether a
        // selection change also activates the control.
        return this.ToolbarsManager.IsTaskPaneToolbarActive(this);
      }
    }

    #endregion // IsActive

    #region NavigationButtonStyle

    /// <summary>
    /// Determines how the Home, Back and Forward buttons in a task pane's header area will be enabled, and how the Back and Forward buttons will work when clicked.
    /// </summary>
    /// <remarks>
    /// <para class="body"><b>History:</b> - The button is enabled if there is history to navigate to. Clicking the button opens the previous or next task pane.</para>
    /// <para class="body"><b>Linear:</b> - Clicking the button opens the next or previous task pane in the <b>Tools</b> collection.</para>
    /// <para class="body"><b>None:</b> - The Back and Forward buttons are not displayed.</para></remarks>
    [LocalizedDescription("LD_UltraTaskPaneToolbar_P_NavigationButtonStyle")]
    [LocalizedCategory("LC_Behavior")]
    public NavigationButtonStyle NavigationButtonStyle
    {
      get
      {
        return this.navigationButtonStyle;
      }
      set
      {
        if (this.navigationButtonStyle == value)
          return;

        // Undefined enum values throw. A change refreshes the button enablement before notifying.
        if (!Enum.IsDefined(typeof(NavigationButtonStyle), value))
          throw new InvalidEnumArgumentException("NavigationButtonStyle", (int)value, typeof(NavigationButtonStyle));

        this.navigationButtonStyle = value;
        this.VerifyNavigateButtonState();
        this.NotifyPropChange(PropertyIds.NavigationButtonStyle);
      }
    }

    /// <summary>
    /// Gets the effective NavigationButtonStyle taking into account the value of the setting along with the availability of task pane tools.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public NavigationButtonStyle NavigationButtonStyleResolved
    {
      get
      {
        // An explicit style wins. Default becomes None at run time when at most one tool is
        // visible, and History otherwise, including at design time or without a manager.
        if (this.navigationButtonStyle != NavigationButtonStyle.Default)
          return this.navigationButtonStyle;

        if (this.ToolbarsManager != null && 
            !this.ToolbarsManager.IsDesignMode &&
            this.HasMultipleVisibleTaskPaneTools == false)
        {
          return NavigationButtonStyle.None;
        }

        return NavigationButtonStyle.History;
      }
    }

    /// <summary>
    /// Indicates if the property needs to be serialized.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeNavigationButtonStyle()
    {
      return this.NavigationButtonStyle != NavigationButtonStyle.Default;
    }

    /// <summary>
    /// Resets the <see cref="NavigationButtonStyle"/> property to its default value.
    /// </summary>
    public void ResetNavigationButtonStyle()
    {
      this.NavigationButtonStyle = NavigationButtonStyle.Default;
    }
    #endregion // NavigationButtonStyle

    #region NavigationMenuSettings

    /// <summary>
    /// Returns the <see cref="MenuSettings"/> used by the navigation menu of the toolbar.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [LocalizedDescription("LD_UltraTaskPaneToolbar_P_NavigationMenuSettings")]
    [LocalizedCategory("LC_Appearance")]
    public MenuSettings NavigationMenuSettings
    {
      // Reading the settings creates the navigation menu tool if it does not exist yet.
      get { return this.NavigationMenuTool.Settings; }
    }

    /// <summary>
    /// Indicates if the navigation menu settings need to be serialized.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeNavigationMenuSettings()
    {
      // Checks the field directly so that asking whether to serialize creates no menu tool.
      return this.navigationMenuTool != null && this.navigationMenuTool.ShouldSerializeSettings();
    }

    /// <summary>
    /// Resets the <see cref="NavigationMenuSettings"/> to their default state.
    /// </summary>
    public void ResetNavigationMenuSettings()
    {
      if (this.navigationMenuTool != null)
        this.navigationMenuTool.ResetSettings();
    }
    #endregion // NavigationMenuSettings

    #region ScrollPosition

    /// <summary>
    /// Gets or sets the scroll position of the content control.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int ScrollPosition
    {
      get
      {
        // The getter avoids creating the pager info and reports 0 instead; the setter creates it.
        if (this.pagerInfo == null)
          return 0;

        return this.PagerInfo.Position;
      }
      set
      {
        if (this.PagerInfo.Position == value)
          return;

        // After moving the pager, the dock area's child elements are marked dirty so the layout
        // picks up the new position.
        this.PagerInfo.Position = value;

        if (this.ToolbarsManager != null)
        {
          UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetToolbarDockArea(this);
          dockArea.DirtyChildElements();
        }
      }
    }

    #endregion // ScrollPosition

    #region ScrollPositionMaximum

    /// <summary>
    /// Gets the maximum scroll position supported by the content control.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int ScrollPositionMaximum
    {
      get
      {
        // Reading this creates the pager info if it does not exist yet.
        return this.PagerInfo.MaximumScrollPosition;
      }
    }
    #endregion // ScrollPositionMaximum

    #region ScrollPositionMinimum

    /// <summary>
    /// Gets the minimum scroll position supported by the content control.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int ScrollPositionMinimum
    {
      get { return 0; }
    }
    #endregion // ScrollPositionMinimum

    #region SelectedTaskPaneTool

    /// <summary>
    /// Returns or sets the <see cref="TaskPaneTool"/> that is the currently selected task pane tool for the <see cref="UltraTaskPaneToolbar"/>.
    /// </summary>
    [LocalizedCategory("LC_Behavior")]
    [LocalizedDescription("LD_UltraTaskPaneToolbar_P_SelectedTaskPaneTool")]
    [Editor(typeof(TaskPaneToolPropertyUITypeEditor), typeof(UITypeEditor))]
    [TypeConverter(typeof(TaskPaneToolPropertyTypeConverter))]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ToolBase SelectedTaskPaneTool
    {
      get
      {
        return this.selectedTaskPaneTool;
      }
      set
      {
        // The public setter allows BeforeTaskPaneToolSelected to cancel, and activates the control
        // only when the toolbar is active.
        this.SetSelectedTaskPaneTool(value, true);
      }
    }

    /// <summary>
    /// Indicates if a selected task pane tool has been assigned.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeSelectedTaskPaneTool()
    {
      return this.SelectedTaskPaneTool != null;
    }

		/// <summary>
		/// Used during serialization and deserialization to store/retrieve the key of the tool that is represented by the <see cref="SelectedTaskPaneTool"/>.
		/// </summary>
		/// <seealso cref="SelectedTaskPaneTool"/>
		[DefaultValue(null)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string SelectedTaskPaneToolKey 
		{
			get
			{
				// A resolved reference wins over a pending key, as with HomeTaskPaneToolKey.
				if (this.selectedTaskPaneTool != null)
					return this.selectedTaskPaneTool.Key;

				return this.selectedTaskPaneToolKey;
			}
			set
			{
				this.selectedTaskPaneToolKey = value;

				this.InitializeSerializedToolsFromKey();
			}
		}
    #endregion // SelectedTaskPaneTool

    #region ShowHomeButton

    /// <summary>
    /// Specifies whether the Home button is displayed in a task pane's header area.
    /// </summary>
    /// <remarks><para class="body">When it is displayed, clicking the Home button opens the <see cref="UltraTaskPaneToolbar.HomeTaskPaneTool"/>.</para></remarks>
    [LocalizedDescription("LD_UltraTaskPaneToolbar_P_ShowHomeButton")]
    [LocalizedCategory("LC_Appearance")]
    public DefaultableBoolean ShowHomeButton
    {
      get
      {
        return this.showHomeButton;
      }
      set
      {
        if (this.showHomeButton == value)
          return;

        this.VerifyCanBeModified();

        // Undefined enum values throw after the modification check.
        if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
          throw new InvalidEnumArgumentException("ShowHomeButton", (int)value, typeof(DefaultableBoolean));

        this.showHomeButton = value;
        this.NotifyPropChange(PropertyIds.ShowHomeButton);
      }
    }

    /// <summary>
    /// Indicates if the property needs to be serialized.
    /// </summary>
    /// <returns></returns>
    protected bool ShouldSerializeShowHomeButton()
    {
      return this.ShowHomeButton != DefaultableBoolean.Default;
    }

    /// <summary>
    /// Resets the <see cref="ShowHomeButton"/> property to its default value.
    /// </summary>
    public void ResetShowHomeButton()
    {
      this.ShowHomeButton = DefaultableBoolean.Default;
    }

    /// <summary>
    /// Resolves the <see cref="ShowHomeButton"/> property.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ShowHomeButtonResolved
    {
      get
      {
        // An explicit True or False wins. Default gives false without a manager, false at run time
        // when at most one tool is visible, false for the Office2000 and OfficeXP styles, and true
        // otherwise.
        switch (this.showHomeButton)
        {
          case DefaultableBoolean.True:
            return true;
          case DefaultableBoolean.False:
            return false;
        }

        if (this.ToolbarsManager == null)
          return false;

        if (!this.ToolbarsManager.IsDesignMode &&
          this.HasMultipleVisibleTaskPaneTools == false)
        {
          return false;
        }

        ToolbarStyle style = this.ToolbarsManager.StyleResolved;

        // these styles don't show a home button by default
        if (style == ToolbarStyle.Office2000 || style == ToolbarStyle.OfficeXP)
          return false;

        return true;
      }
    }
    #endregion // ShowHomeButton

    #region ToolResizeMode

    /// <summary>
    /// Indicates how a tool in the task pane that has a user control assigned is resized when the task pane is resized.
    /// </summary>
    [LocalizedDescription("LD_UltraTaskPaneToolbar_P_ToolResizeMode")]
    [LocalizedCategory("LC_Behavior")]
    public TaskPaneToolResizeMode ToolResizeMode
    {
      get { return this.toolResizeMode; }
      set
      {
        if (this.toolResizeMode == value)
          return;

        this.VerifyCanBeModified();

        // Undefined enum values throw; a real change is stored and notified.
        if (!Enum.IsDefined(typeof(TaskPaneToolResizeMode), value))
          throw new InvalidEnumArgumentException("ToolResizeMode", (int)value, typeof(TaskPaneToolResizeMode));

        this.toolResizeMode = value;
        this.NotifyPropChange(PropertyIds.ToolResizeMode);
      }
    }

    /// <summary>
    /// Returns true if the <see cref="ToolResizeMode"/> property should be serialized
    /// </summary>
    /// <returns>Returns true if the property should be serialized; otherwise returns false.</returns>
    protected internal bool ShouldSerializeToolResizeMode()
    {
      return this.ToolResizeMode != TaskPaneToolResizeMode.Default;
    }

    /// <summary>
    /// Resets the <see cref="ToolResizeMode"/> property to its default value.
    /// </summary>
    public void ResetToolResizeMode()
    {
      this.ToolResizeMode = TaskPaneToolResizeMode.Default;
    }
    #endregion // ToolResizeMode

    #endregion // Public Properties

    #region Internal Properties

    #region CloseButtonTool

    internal ToolbarCloseButtonTool CloseButtonTool
    {
      get
      {
        // Created on first use and disposed in OnDispose.
        if (this.closeButtonTool == null)
          this.closeButtonTool = new ToolbarCloseButtonTool(this);

        return this.closeButtonTool;
      }
    }
    #endregion // CloseButtonTool

    #region Unserialized Content Control Notifications


    internal bool WasEnterInvokedForContentControl
    {
      get { return this.wasEnterInvokedForContentControl; }
    }

    #endregion // Unserialized Content Control Notifications

    #region HeaderMenuCaption

	internal string HeaderMenuCaption 
        {
            get 
            {
                // This and HeaderLabelCaption depend on ShowHeaderLabelInToolbar in opposite ways,
                // so for a given state only one of them can be non-null.
                if ( this.ShowHeaderLabelInToolbar )
                    return null;

                return this.SelectedToolHeaderCaption;
            }
        }

        #endregion // HeaderMenuCaption

    #region HeaderLabelCaption

        internal string HeaderLabelCaption
        {
            get
            {
                // At design time with an empty Tools collection the label shows a placeholder
                // resource string instead of a caption.
                if (!this.ShowHeaderLabelInToolbar)
                    return null;

                // in design mode, show a placeholder caption when there are no tools
                if (this.ToolbarsManager != null && 
                    this.ToolbarsManager.IsDesignMode && 
                    this.Tools.Count == 0) 
                {
			        return SR.GetString("NewToolPlaceHolderCaption");
                }

			    return this.SelectedToolHeaderCaption;
            }
        }

        #endregion // HeaderLabelCaption

        #region HeaderMenuToolToolTip

        internal static string HeaderMenuToolToolTipText 
        {
            get {
                // Looked up from resources on every read.
                return SR.GetString( "TaskPaneNavigationMenuToolTip" );
            }
        }
        #endregion // HeaderMenuToolToolTip

        #region HeaderToolbar

        internal UltraToolbar HeaderToolbar { get {
                if ( null == this.headerToolbar ) {
                    // Built with this toolbar as owner and given this toolbar's settings.
                    // OnBeforeSetUnderlyingToolbar and the deserialization callback reapply or
                    // clear those settings.
                    this.headerToolbar = new UltraToolbar( this );
                    this.headerToolbar.InternalSetToolbarSettings( this.Settings );
                }
                return this.headerToolbar;
            } }

        #endregion // HeaderToolbar

        #region HeaderToolbarHeight

        internal int HeaderToolbarHeight
        {
            get
            {
                // During a resize the cached value is returned; otherwise the height is measured
                // each time.
                if( this.cachedHeaderHeight != CachedValueIsNotSet )
                    return this.cachedHeaderHeight;

                int borderExtent = this.HeaderToolbar.Height;

                MicrosoftColorTable msColors = this.ToolbarsManager != null ? this.ToolbarsManager.MSColors : null;
                if (msColors != null)
                {
                    // With a Microsoft color table in use the header is at least 25 pixels tall.
                    borderExtent = Math.Max(25, borderExtent);
                }

                return borderExtent;
            }
        }
        #endregion // HeaderToolbarHeight

        #region HeaderAreaHeight

        internal int HeaderAreaHeight { get {
                // Header toolbar height plus a 1-pixel padding, plus the navigation row when it is
                // shown. Example: 25 + 1 + a 22-pixel home button gives 48.
                int height = this.HeaderToolbarHeight + PreContentAreaPaddingY;

                if ( this.ShowNavigationArea )
                    height += this.NavigationAreaHeight;
                return height;
            } }

        #endregion // HeaderAreaHeight

        #region InternalDockedContentExtent

        internal int InternalDockedContentExtent { get { return this.dockedContentExtent; } }

		#endregion // InternalDockedContentExtent

        #region NavigationAreaHeight

        internal int NavigationAreaHeight
        {
            get
            {
                // The row is as tall as the home tool's minimum height; reading it creates that
                // tool.
                return this.NavigateHomeTool.MinimumSize.Height;
            }
        }
        #endregion // NavigationAreaHeight

        #region NavigationAreaWidth

        internal int NavigationAreaWidth
        {
            get
            {
                // Sums the visible buttons with their spacing, a separator before any tool that
                // starts a group, and end padding. Example: back, forward and home each 20 wide,
                // with forward and home starting groups: 22, +8 = 30, +22 = 52, +8 = 60, +22 = 82,
                // +8 padding = 90.
                int width = 0;

                if (this.ShowNextPreviousButtons)
                {
                    width += PreNavigationToolSpacing + this.NavigatePreviousTool.CalculateLogicalSizeOfToolInstanceHelper().Width;

                    if (this.NavigateNextTool.IsFirstInGroupResolved)
                        width += PreNavigationSeparatorSpacing * 2 + NavigationSeparatorWidth;

                    width += PreNavigationToolSpacing + this.NavigateNextTool.CalculateLogicalSizeOfToolInstanceHelper().Width;
                }

                if (this.ShowHomeButtonResolved)
                {
                    // The home button gets a separator only if back and forward came before it.
                    if (width != 0 && this.NavigateHomeTool.IsFirstInGroupResolved)
                        width += PreNavigationSeparatorSpacing * 2 + NavigationSeparatorWidth;

                    width += PreNavigationToolSpacing + this.NavigateHomeTool.CalculateLogicalSizeOfToolInstanceHelper().Width;
                }

                width += PreNavigationButtonPadding + PostNavigationButtonPadding;

                return width;
            }
        }
        #endregion // NavigationAreaWidth

        #region NavigateHomeTool

        internal TaskPaneNavigationTool NavigateHomeTool
        {
            get
            {
                if (this.navigateHomeTool == null)
                {
                    // Each navigation tool is created on first use and starts a group. Its initial
                    // enablement is copied here; VerifyNavigateButtonState keeps it current.
                    this.navigateHomeTool = new TaskPaneNavigationTool(this, TaskPaneNavigationToolType.Home);
                    this.navigateHomeTool.InstanceProps.IsFirstInGroup = true;
                    this.navigateHomeTool.SharedProps.Enabled = this.CanNavigateToHomeTool;
                }
                return this.navigateHomeTool;
            }
        }
        #endregion // NavigateHomeTool

        #region NavigatePreviousTool

        internal TaskPaneNavigationTool NavigatePreviousTool
        {
            get
            {
                if (this.navigatePreviousTool == null)
                {
                    this.navigatePreviousTool = new TaskPaneNavigationTool(this, TaskPaneNavigationToolType.Back);
                    this.navigatePreviousTool.InstanceProps.IsFirstInGroup = true;
                    this.navigatePreviousTool.SharedProps.Enabled = this.History.CanMoveBack;
                }
                return this.navigatePreviousTool;
            }
        }
        #endregion // NavigatePreviousTool

        #region NavigateNextTool

        internal TaskPaneNavigationTool NavigateNextTool
        {
            get
            {
                if (this.navigateNextTool == null)
                {
                    this.navigateNextTool = new TaskPaneNavigationTool(this, TaskPaneNavigationToolType.Forward);
                    this.navigateNextTool.InstanceProps.IsFirstInGroup = true;
                    this.navigateNextTool.SharedProps.Enabled = this.History.CanMoveForward;
                }

                // Re-evaluated on every access because the style can change. Office2000 and
                // OfficeXP put no separator between back and forward.
                if (this.ToolbarsManager != null)
                {
                    ToolbarStyle style = this.ToolbarsManager.StyleResolved;

                    // when these are the style, there are no separators between the two nav buttons
                    if (style == ToolbarStyle.Office2000 || style == ToolbarStyle.OfficeXP)
                        this.navigateNextTool.InstanceProps.IsFirstInGroup = false;
                    else
                        this.navigateNextTool.InstanceProps.IsFirstInGroup = true;
                }

                return this.navigateNextTool;
            }
        }
        #endregion // NavigateNextTool

        #region NavigationLabelTool

        internal TaskPaneToolbarLabelTool NavigationLabelTool
        {
            get
            {
                if (null == this.navigationLabelTool)
                {
                    this.navigationLabelTool = new TaskPaneToolbarLabelTool(this);
                    // The label is hooked so its changes reach OnSubObjectPropChanged, which drops
                    // them.
                    this.navigationLabelTool.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    // let the label take up the available space
                    this.navigationLabelTool.SharedProps.Spring = true;
                }
                return this.navigationLabelTool;
            }
        }

        #endregion // NavigationLabelTool

        #region NavigationMenuTool

        internal TaskPaneToolbarMenuTool NavigationMenuTool
        {
            get
            {
                if (null == this.navigationMenuTool)
                {
                    // The menu is hooked for change notifications; only its MenuSettings changes
                    // are passed on.
                    this.navigationMenuTool = new TaskPaneToolbarMenuTool(this);
                    this.navigationMenuTool.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    // let the menu take up the available space
                    this.navigationMenuTool.SharedProps.Spring = true;

                    // limit the width of the menu so it leaves room for the nav buttons if 
                    // we are docked horizontally and show the nav area
                    DockedPosition dockedPosition = this.DockedPosition;
                    // The 200-pixel cap is applied only for top or bottom docking, matching
                    // OnObjectPropChanged.
                    if (dockedPosition == DockedPosition.Top || dockedPosition == DockedPosition.Bottom)
                        this.navigationMenuTool.SharedProps.MaxWidth = UltraTaskPaneToolbar.MaxHorizontalDockedMenuWidth;

                    // The menu starts a group and is then given this toolbar's Tools, so its items
                    // are the task pane tools.
                    this.navigationMenuTool.InstanceProps.IsFirstInGroup = true;

                    // initialize the tools collection
                    this.navigationMenuTool.InternalSetTools(this.Tools);
                }

                return this.navigationMenuTool;
            }
        }
        #endregion // NavigationMenuTool

        #region MaximumDockedExtent

        internal int MaximumDockedExtent
        {
            get
            {
                // A maximum of 0 means unlimited. Otherwise it is the content maximum plus the
                // header height (top or bottom docking) and the splitter. Example: 300, docked at
                // the top with a 25-pixel header and resizing allowed, gives 328; docked at the
                // left, 303.
                if (0 == this.dockedContentExtentMax)
                    return int.MaxValue;

                int extraHeight = 0;

                DockedPosition dockedPosition = this.DockedPosition;
                if (dockedPosition == DockedPosition.Top || dockedPosition == DockedPosition.Bottom)
                    extraHeight += this.HeaderToolbarHeight;

                if (this.AllowResize)
                    extraHeight += UltraTaskPaneToolbar.SplitterExtent;

                extraHeight += this.dockedContentExtentMax;

                return extraHeight;
            }
        }
        #endregion // MaximumDockedExtent

        #region MinimumDockedExtent

        internal int MinimumDockedExtent
        {
            get
            {
                // For top or bottom docking the extent is a height, so the header height is added.
                // For left or right docking it is a width, so it is widened to the header's and
                // the navigation area's minimum widths. Example: minimum 0 at the left, header
                // width 120, navigation width 90, resizable gives 123.
                int updatedExtent = this.dockedContentExtentMin;
                
                switch (this.DockedPosition)
                {
                    case DockedPosition.Top:
                    case DockedPosition.Bottom:
                        updatedExtent += this.HeaderToolbarHeight;
                        break;

                    case DockedPosition.Left:
                    case DockedPosition.Right:
                        updatedExtent = Math.Max(updatedExtent, this.MinimumHeaderToolbarWidth);

                        if (this.ShowNavigationArea)
                            updatedExtent = Math.Max(updatedExtent, this.NavigationAreaWidth);

                        break;
                }

                if (this.AllowResize)
                    updatedExtent += UltraTaskPaneToolbar.SplitterExtent;

                return updatedExtent;
            }
        }

        #endregion // MinimumDockedExtent

        #region PagerContentControl

        internal UltraPagerContentControl PagerContentControl
        {
            get
            {
                UltraToolbarsManager mgr = this.ToolbarsManager;

                if (mgr == null)
                    return null;

                // The pager control belongs to the manager; without a manager there is none.
                return mgr.GetToolbarPagerControl(this);
            }
        }

        #endregion // PagerContentControl

        #region PagerInfo

        internal Infragistics.Win.Pager.PagerInfo PagerInfo
        {
            get
            {
                // Created and subscribed once, with appearance callbacks for the scroll buttons.
                if (this.pagerInfo == null)
                {
                    this.pagerInfo = new PagerInfo();
                    this.pagerInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    this.pagerInfo.PositionInfoChanged += new EventHandler(this.OnPagerPositionChanged);
                    this.pagerInfo.Scrolling += new CancelEventHandler(this.OnPagerScrolling);
                    this.pagerInfo.PagerControlResize += new PagerControlResizeEventHandler(this.OnPagerInitializeControlSize);
                    this.pagerInfo.PaintContentArea += new PaintEventHandler(this.OnPagerContentAreaPaint);

                    this.pagerInfo.ScrollButtonResolveCallback = new ResolveAppearanceCallback(this.OnResolvePagerScrollButtonAppearance);
                    this.pagerInfo.HotTrackScrollButtonResolveCallback = new ResolveAppearanceCallback(this.OnResolvePagerHotTrackScrollButtonAppearance);
                }

                UltraToolbarsManager mgr = this.ToolbarsManager;
                if (mgr != null)
                {
                    // The display style is re-synced with the manager's style on every access;
                    // styles not listed leave the current display style unchanged.
                    switch (mgr.StyleResolved)
                    {
                        case ToolbarStyle.Office2000:
                            this.pagerInfo.DisplayStyle = PagerDisplayStyle.Standard;
                            break;
                        case ToolbarStyle.OfficeXP:
                            this.pagerInfo.DisplayStyle = PagerDisplayStyle.OfficeXP;
                            break;
                        case ToolbarStyle.Office2003:
                            this.pagerInfo.DisplayStyle = PagerDisplayStyle.Office2003;
                            break;
                        case ToolbarStyle.VisualStudio2005:
                            this.pagerInfo.DisplayStyle = PagerDisplayStyle.VisualStudio2005;
                            break;
                        case ToolbarStyle.Office2007:
                            this.pagerInfo.DisplayStyle = PagerDisplayStyle.Office2007;
                            break;
                        case ToolbarStyle.ScenicRibbon:
                            this.pagerInfo.DisplayStyle = PagerDisplayStyle.ScenicRibbon;
                            break;
                        case ToolbarStyle.Office2010:
                            this.pagerInfo.DisplayStyle = PagerDisplayStyle.Office2010;
                            break;
                        case ToolbarStyle.Office2013:
                            pagerInfo.DisplayStyle = PagerDisplayStyle.Office2013;
                            break;
				        case ToolbarStyle.WindowsVista:
					        this.pagerInfo.DisplayStyle = PagerDisplayStyle.WindowsVista;
					        break;
                    }
                }

                return this.pagerInfo;
            }
        }

        #endregion // PagerInfo

		#region ShowHeaderLabelInToolbar

		internal bool ShowHeaderLabelInToolbar
		{
			get
			{
				// A label replaces the menu when menu navigation is off, when there is no manager,
				// when the design-time "insert tool" message applies, or for the Office2000 and
				// OfficeXP styles.
				if ( ! this.AllowNavigationViaMenuResolved )
					return true;

				if ( this.ToolbarsManager == null )
				{
					return true;
				}

				// keep showing the message in design mode when there are no tools
				if (this.ShowInsertNewToolMessage)
					return true;


				ToolbarStyle style = this.ToolbarsManager.StyleResolved;

				// these styles use a label instead of a navigation menu
				if ( style == ToolbarStyle.Office2000 || style == ToolbarStyle.OfficeXP )
					return true;


				return false; 
			}
		}
		#endregion // ShowHeaderLabelInToolbar

        #region ShowInsertNewToolMessage

        internal bool ShowInsertNewToolMessage
        {
            get
            {
                // Only at design time, with a manager and no tools.
                return this.ToolbarsManager != null && this.ToolbarsManager.IsDesignMode && this.Tools.Count == 0;
            }
        }
        #endregion // ShowInsertNewToolMessage

        #region ShowNavigationMenuInToolbar

        internal bool ShowNavigationMenuInToolbar
		{
			get 
            {
                return this.AllowNavigationViaMenuResolved;
            }
		}
		#endregion // ShowNavigationMenuInToolbar

		#region ShowHomeButtonInToolbar

		internal bool ShowHomeButtonInToolbar
		{
			get
			{

				// The home button goes in the header toolbar only when there is no separate
				// navigation area to hold it.
				if ( ! this.ShowHomeButtonResolved )
					return false;

                return !this.ShowNavigationArea;
			}
		}
		#endregion // ShowHomeButtonInToolbar

        #region ShowNavigationArea

        internal bool ShowNavigationArea
        {
            get
            {
                // Never shown when docked at the top or bottom, and only with a Microsoft color
                // table; even then it needs a home button or back/forward buttons.
                DockedPosition dockedPosition = this.DockedPosition;
                if (dockedPosition == DockedPosition.Top || dockedPosition == DockedPosition.Bottom)
                    return false;

                if (this.ToolbarsManager == null || this.ToolbarsManager.MSColors == null)
                    return false;

                return this.ShowHomeButtonResolved || this.ShowNextPreviousButtons;
            }
        }
        #endregion // ShowNavigationArea

        #region ShowNextPreviousButtons

        internal bool ShowNextPreviousButtons
        {
            get
            {
                // False only when the resolved style is None.
                return this.NavigationButtonStyleResolved != NavigationButtonStyle.None;
            }
        }
        #endregion // ShowNextPreviousButtons

        #region ShowNextPreviousButtonInToolbar

        internal bool ShowNextPreviousButtonInToolbar
        {
            get
            {
                // Back and forward sit in the header toolbar only when they are shown and no
                // separate navigation area exists.
                if ( false == this.ShowNextPreviousButtons )
                    return false;

                return !this.ShowNavigationArea;
            }
		}
		#endregion // ShowNextPreviousButtonInToolbar

        #region UnderlyingTaskPaneToolbar

        internal UltraTaskPaneToolbar UnderlyingTaskPaneToolbar { get {
                // Returns null when there is no underlying toolbar or it is this toolbar itself,
                // so callers merging its appearances never merge their own twice.
                if ( null == this.UnderlyingToolbar || this.UnderlyingToolbar == this )
                    return null;

                return this.UnderlyingToolbar as UltraTaskPaneToolbar; 
            } }
		#endregion // UnderlyingTaskPaneToolbar

		#endregion // Internal Properties

		#region Private Properties

        #region ActualDockedExtent

        private int ActualDockedExtent
        {
            get
            {
                // Content extent plus the splitter and, for top or bottom docking, the header
                // height. Example: 125 + 3 + 25 = 153 when docked at the top.
                int extent = this.InternalDockedContentExtent;

                if (this.AllowResize)
                    extent += SplitterExtent;

                DockedPosition dockedPosition = this.DockedPosition;
                if (dockedPosition == DockedPosition.Top || dockedPosition == DockedPosition.Bottom)
                    extent += this.HeaderToolbarHeight;

                return extent;
            }
        }
        #endregion // ActualDockedExtent

        #region CanNavigateToHomeTool

        private bool CanNavigateToHomeTool
        {
            get
            {
                return this.homeTaskPaneTool != null;
            }
        }
        #endregion // CanNavigateToHomeTool

        #region HasMultipleVisibleTaskPaneTools

        private bool HasMultipleVisibleTaskPaneTools
        {
            get
            {
                // Stops counting as soon as a second visible tool is found.
                int count = 0;

                for (int i = 0; i < this.Tools.Count; i++)
                {
                    if (this.Tools[i].VisibleResolved)
                    {
                        count++;

                        if (count > 1)
                            return true;
                    }
                }

                return false;
            }
        }
        #endregion // HasMultipleVisibleTaskPaneTools

        #region History

        private HistoryList History
        {
            get
            {
                if (this.history == null)
                    this.history = new HistoryList();

                return this.history;
            }
        }
        #endregion // History

        #region MinimumHeaderToolbarWidth

        private int MinimumHeaderToolbarWidth
        {
            get
            {
                // During a resize the value cached in OnResizeBegin is used; otherwise the width
                // is recalculated.
                if (this.cachedMinimumHeaderWidth != CachedValueIsNotSet)
                    return this.cachedMinimumHeaderWidth;

                return this.CalculateMinimumHeaderToolbarWidth();
            }
        }

        #endregion // MinimumHeaderToolbarWidth

        #region SelectedToolHeaderCaption

        private string SelectedToolHeaderCaption
        {
            get
            {
                // there may not be a selected tool yet, e.g. before any tool was added
                if (null == this.selectedTaskPaneTool)
                    return null;

                // The underlying task pane tool's HeaderCaption wins when set; otherwise the
                // selected tool's resolved caption is used.
                TaskPaneTool taskPaneTool = this.selectedTaskPaneTool.UnderlyingTool as TaskPaneTool;

                if (taskPaneTool != null && taskPaneTool.HeaderCaption != null)
                    return taskPaneTool.HeaderCaption;

                return this.selectedTaskPaneTool.CaptionResolved;
            }
        }
		#endregion //SelectedToolHeaderCaption

        #endregion // Private Properties

        #endregion // Properties

        #region Methods

        #region Private Methods

        #region AddToHistory

        private void AddToHistory(ToolBase tool)
        {
            // History is only kept at run time with a manager. A key equal to the current entry is
            // not added, so re-selecting the current tool, or a selection made after Back or
            // Forward has already moved the history, keeps the forward entries.
            if (this.ToolbarsManager == null || this.ToolbarsManager.IsDesignMode)
                return;

            if (tool != null && History.CurrentItem != tool.Key)
                this.History.Add(tool.Key);
        }
        #endregion // AddToHistory

        #region CalculateFloatingSizeHelper

        /// <summary>
        /// Turns a content size into a window size. The header area height is added, and the width
        /// is raised to the header and navigation minimums. Example: 200x350 with a 48-pixel header
        /// area and a 115-pixel minimum width gives 200x398.
        /// </summary>
        private Size CalculateFloatingSizeHelper(Size floatingContentSize)
        {
            floatingContentSize.Height += this.HeaderAreaHeight;
            floatingContentSize.Width = Math.Max(floatingContentSize.Width, this.MinimumHeaderToolbarWidth);

            if (this.ShowNavigationArea)
                floatingContentSize.Width = Math.Max(floatingContentSize.Width, this.NavigationAreaWidth);

            return floatingContentSize;
        }
        #endregion // CalculateFloatingSizeHelper

        #region CalculateMinimumHeaderToolbarWidth

        private int CalculateMinimumHeaderToolbarWidth()
        {
            // Sums the widths of the visible extra tools, counting spring tools at their minimum
            // width. Spacing goes between tools, with 6 more before any tool that starts a group.
            // Borders, 1 pixel, grab handle and padding are then added. Example: 40 and 60 wide
            // with spacing 2, the second starting a group, plus borders of 1 each and padding of 2
            // each gives 115. Needs a ToolbarsManager for CalculateBorderWidths.
            int width = 0;
            int toolSpacing = this.SettingsResolved.ToolSpacingResolved;
            foreach (ToolBase tool in this.HeaderToolbar.ExtraTools)
            {
                if (tool.IsVisible(false))
                {
                    if (width > 0)
                    {
                        width += toolSpacing;

                        if (tool.IsFirstInGroupResolved)
                            width += 6;
                    }

                    if (tool.SpringResolved)
                        width += tool.MinimumSize.Width;
                    else
                        width += tool.WidthResolved;
                }
            }

            UIElementBorderWidths borderWidths = this.ToolbarsManager.CalculateBorderWidths(this.SettingsResolved.BorderStyleDockedResolved, (Border3DSide.Left | Border3DSide.Right));

            // add in 1 pixel around the header toolbar
            width += 1 + borderWidths.Left + borderWidths.Right;

            if (this.HeaderToolbar.GrabHandleWidth > 0)
                width += 4 + this.HeaderToolbar.GrabHandleWidth;

            // add in the padding of the header toolbar
            width += this.SettingsResolved.PaddingLeftResolved + this.SettingsResolved.PaddingRightResolved;

            // Office 2000 toolbars have extra padding for the drop down arrow
            if (this.ToolbarsManager != null && this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000)
                width += 2;

            return width;
        }
        #endregion // CalculateMinimumHeaderToolbarWidth

        #region CreateAppearanceHolder

        /// <summary>
        /// Used by every appearance getter; subscribing here is what lets OnSubObjectPropChanged
        /// see holder changes.
        /// </summary>
        private void CreateAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if (  null == appearanceHolder )
			{
				appearanceHolder = new AppearanceHolder();

				appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}
		#endregion // CreateAppearanceHolder

		#region DisposeAppearanceHolder

		/// <summary>
		/// Unsubscribes before resetting so the reset raises no notification through this toolbar,
		/// then nulls the caller's field through ref.
		/// </summary>
		private void DisposeAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if (  null != appearanceHolder )
			{
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset();
				appearanceHolder = null;
			}
		}
		#endregion // DisposeAppearanceHolder

        #region FindTaskPaneToolHelper

        /// <summary>
        /// Two passes over Tools, both skipping hidden tools, toolToIgnore and, when asked, merge
        /// placeholders. The first returns the tool whose key matches preferredToolKey. The second
        /// returns the first remaining tool. Example: preferred "B" hidden leaves the first visible
        /// other tool; nothing eligible gives null.
        /// </summary>
        private ToolBase FindTaskPaneToolHelper(ToolBase toolToIgnore, string preferredToolKey, bool ignoreMdiPlaceHolders)
        {
            // first try to find the item in the history
            if (preferredToolKey != null)
            {
                foreach (ToolBase tool in this.Tools)
                {
                    if (tool.VisibleResolved && tool != toolToIgnore)
                    {
                        if (ignoreMdiPlaceHolders && tool is MdiMergePlaceholderTool)
                            continue;

                        if (tool.Key == preferredToolKey)
                            return tool;
                    }
                }
            }

            // if it's not in the history, just see if we have a tool, preferring the first 
            // visible one in the tools collection that isn't the tool we're trying to ignore
            foreach (ToolBase tool in this.Tools)
            {
                if (tool.VisibleResolved && tool != toolToIgnore)
                {
                    if (ignoreMdiPlaceHolders && tool is MdiMergePlaceholderTool)
                        continue;

                    return tool;
                }
            }

            return null;
        }
        #endregion // FindTaskPaneToolHelper

        #region InitializeSerializedToolsFromKey

        /// <summary>
        /// Home is resolved before the selection. Each setter clears its key once it assigns a
        /// reference, so a key whose tool does not exist yet stays pending for a later call.
        /// </summary>
        private void InitializeSerializedToolsFromKey()
        {
            if (this.ToolbarsManager != null)
            {
                if (this.homeTaskPaneToolKey != null && this.Tools.Exists(this.homeTaskPaneToolKey))
                    this.HomeTaskPaneTool = this.Tools[this.homeTaskPaneToolKey];

                if (this.selectedTaskPaneToolKey != null && this.Tools.Exists(this.selectedTaskPaneToolKey))
                    this.SelectedTaskPaneTool = this.Tools[this.selectedTaskPaneToolKey];
            }
        }

        #endregion // InitializeSerializedToolsFromKey

        #region Event Handlers

        #region OnPagerContentControlEnter

        /// <summary>
        /// Records focus entry so WasEnterInvokedForContentControl reflects it, then tells the
        /// manager.
        /// </summary>
        private void OnPagerContentControlEnter(object sender, EventArgs e)
        {
            this.wasEnterInvokedForContentControl = true;

            if (this.ToolbarsManager != null)
                this.ToolbarsManager.OnTaskPaneContentControlEnter(this);
        }
		#endregion // OnPagerContentControlEnter

		#region OnPagerContentControlLeave

		private void OnPagerContentControlLeave(object sender, EventArgs e)
		{
			this.wasEnterInvokedForContentControl = false;

			if (this.ToolbarsManager != null)
				this.ToolbarsManager.OnTaskPaneContentControlLeave(this);
		}
		#endregion // OnPagerContentControlLeave

		#region OnPagerContentControlDisposed

		/// <summary>
		/// Removes all three handlers added in OnPagerControlCreated, using the sender, so the
		/// disposed control keeps no reference to this toolbar.
		/// </summary>
		private void OnPagerContentControlDisposed(object sender, EventArgs e)
        {
            this.wasEnterInvokedForContentControl = false;

            Control pagerContentControl = sender as Control;

            pagerContentControl.Enter -= new EventHandler(this.OnPagerContentControlEnter);
            pagerContentControl.Leave -= new EventHandler(this.OnPagerContentControlLeave);
            pagerContentControl.Disposed -= new EventHandler(this.OnPagerContentControlDisposed);
        }
        #endregion // OnPagerContentControlDisposed

        #region OnPagerContentAreaPaint

        /// <summary>
        /// Paints a design-time hint in the pager's content area; at run time, or without a dock
        /// area or active element, it does nothing.
        /// </summary>
        private void OnPagerContentAreaPaint(object sender, PaintEventArgs e)
        {
            UltraToolbarsManager mgr = this.ToolbarsManager;

            if (mgr == null || !mgr.IsDesignMode)
                return;

            UltraToolbarsDockArea dockAreaResolved = mgr.GetToolbarDockArea(this);

            if (dockAreaResolved == null)
                return;

            PagerInfo pagerInfo = sender as PagerInfo;

            // make sure the ActiveElement is non-null
            if (pagerInfo == null || pagerInfo.ActiveElement == null)
                return;

            // display the appropriate message
            string message;
            // The message says whether no tool is selected, the selected tool has no control, or
            // which control will appear at run time.
            ToolBase selectedTaskPaneTool = this.SelectedTaskPaneTool;

            if (selectedTaskPaneTool == null)
            {
                message = SR.GetString("TaskPane_SelectedTaskPaneNotSet");
            }
            else if (selectedTaskPaneTool.Control == null)
            {
                message = SR.GetString("TaskPane_SelectedTaskPaneControlNotSet");
            }
            else
            {
                message = SR.GetString("TaskPane_ControlWillDisplayAtRuntime", selectedTaskPaneTool.Control.Name, selectedTaskPaneTool.Control.GetType().Name);
            }

            // calculate a default appearance
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.AllRenderAndCursor;
            // The content-area appearance supplies the colors and font; a missing fore color falls
            // back to ControlText.
            this.PagerInfo.ResolveContentAreaAppearance(ref appearance, ref requestedProps);

            Color foreColor = appearance.ForeColor;

            if (foreColor.IsEmpty)
                foreColor = SystemColors.ControlText;

            // default the font
            Font defaultFont = dockAreaResolved.Font;
            Font font = null;
            SolidBrush solidBrush = null;
            StringFormat stringFormat = null;

            // The brush, format and any created font are disposed in finally. The dock area's own
            // font is not disposed, because the font is disposed only when it differs from it.
            try
            {
                // create a font and solid brush, which we'll need during drawing
                font = appearance.CreateFont(defaultFont);

                if (font == null)
                    font = defaultFont;

                solidBrush = Utilities.CreateSolidBrush(foreColor);

                stringFormat = new StringFormat();
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.Alignment = StringAlignment.Center;

                Rectangle rect = pagerInfo.ActiveElement.Rect;

                // draw the text within the content control
                DrawUtility.DrawString(e.Graphics, message, font, solidBrush, new RectangleF(rect.X, rect.Y, rect.Width, rect.Height), stringFormat, mgr.GdiDrawStringFlags);
            }
            finally
            {
                if (solidBrush != null)
                    solidBrush.Dispose();

                if (font != defaultFont)
                    font.Dispose();

                if (stringFormat != null)
                    stringFormat.Dispose();
            }
        }
        #endregion // OnPagerContentAreaPaint

        #region OnPagerInitializeControlSize

        /// <summary>
        /// Leaves the pager's proposed size unchanged unless the selection is, or wraps, a task
        /// pane tool.
        /// </summary>
        private void OnPagerInitializeControlSize(object sender, PagerControlResizeEventArgs e)
        {
            // revert back to the default size if no tool is selected
            if (null == this.SelectedTaskPaneTool ||
                false == (this.SelectedTaskPaneTool is TaskPaneTool ||
                this.SelectedTaskPaneTool.UnderlyingTool is TaskPaneTool))
            {
                return;
            }

            // get the resolved tool resize mode
            TaskPaneTool taskPane = this.SelectedTaskPaneTool is TaskPaneTool ? this.SelectedTaskPaneTool as TaskPaneTool : this.SelectedTaskPaneTool.UnderlyingTool as TaskPaneTool;

            if (taskPane == null)
                return;

            // With AutoSizeBothDimensions the control is stretched to the available size along the
            // pager's orientation: height when vertical, width when horizontal.
            if (taskPane.ResizeModeResolved == TaskPaneToolResizeMode.AutoSizeBothDimensions)
            {
                // make the size of the content control equal to the content pane of the pager
                if (e.Orientation == Orientation.Vertical)
                    e.NewControlSize = new Size(e.NewControlSize.Width, e.AvailableSize.Height);
                else
                    e.NewControlSize = new Size(e.AvailableSize.Width, e.NewControlSize.Height);
            }

            TaskPaneToolResizeEventArgs eventArgs = new TaskPaneToolResizeEventArgs(taskPane, e.Control, e.AvailableSize, e.NewControlSize);

            // The TaskPaneToolResize event lets handlers change NewControlSize, and the size the
            // handler leaves is copied back to the pager.
            taskPane.ToolbarsManager.FireEvent(ToolbarEventIds.TaskPaneToolResize, eventArgs);

            e.NewControlSize = eventArgs.NewControlSize;
        }
		#endregion //OnPagerInitializeControlSize

		#region OnPagerPositionChanged

		private void OnPagerPositionChanged(object sender, EventArgs e)
        {

        }
        #endregion // OnPagerPositionChanged

        #region OnPagerScrolling

        /// <summary>
        /// Scrolling is cancelled while there is no manager or a toolbar or tool is being dragged,
        /// edited or holds capture.
        /// </summary>
        private void OnPagerScrolling(object sender, CancelEventArgs e)
        {
            // perform the same checks done by the scroll arrows
            if (this.ToolbarsManager == null ||
                this.ToolbarsManager.ToolbarBeingDragged != null || this.ToolbarsManager.ToolbarWithCapture != null ||
                this.ToolbarsManager.ToolBeingDragged != null || this.ToolbarsManager.ToolBeingEdited != null)
            {
                e.Cancel = true;
            }
        }
        #endregion // OnPagerScrolling

        #region OnResolvePagerScrollButtonAppearance

        /// <summary>
        /// Only when control settings take part in resolution; the underlying toolbar's appearance
        /// is merged before this toolbar's own.
        /// </summary>
        private void OnResolvePagerScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            ResolutionOrderInfo roInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            if (roInfo.UseControlInfo)
            {
                if (this.UnderlyingTaskPaneToolbar != null && this.UnderlyingTaskPaneToolbar.HasScrollButtonAppearance)
                    this.UnderlyingTaskPaneToolbar.ScrollButtonAppearance.MergeData(ref appearance, ref requestedProps);

                if (this.HasScrollButtonAppearance)
                    this.ScrollButtonAppearance.MergeData(ref appearance, ref requestedProps);
            }
        }
        #endregion //OnResolvePagerScrollButtonAppearance

		#region OnResolvePagerHotTrackScrollButtonAppearance

		/// <summary>
		/// Same order as the scroll buttons, using the hot-track appearances.
		/// </summary>
		private void OnResolvePagerHotTrackScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            ResolutionOrderInfo roInfo = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            if (roInfo.UseControlInfo)
            {
                if (this.UnderlyingTaskPaneToolbar != null && this.UnderlyingTaskPaneToolbar.HasHotTrackScrollButtonAppearance)
                    this.UnderlyingTaskPaneToolbar.HotTrackScrollButtonAppearance.MergeData(ref appearance, ref requestedProps);

                if (this.HasHotTrackScrollButtonAppearance)
                    this.HotTrackScrollButtonAppearance.MergeData(ref appearance, ref requestedProps);
            }
        }
        #endregion // OnResolvePagerHotTrackScrollButtonAppearance

		#region SetAppearanceHolder

		/// <summary>
		/// Creates the holder if needed and assigns only when the appearance actually differs from
		/// the one held.
		/// </summary>
		private void SetAppearanceHolder( ref AppearanceHolder appearanceHolder, AppearanceBase value )
		{
			if (  null == appearanceHolder || false == appearanceHolder.HasAppearance || value != appearanceHolder.Appearance )
			{
				if (  null == appearanceHolder )
					this.CreateAppearanceHolder( ref appearanceHolder );

				appearanceHolder.Appearance = value;
			}
		}
	    #endregion // SetAppearanceHolder

        #endregion // Event Handlers

        #region ContainsSelectableControl

        /// <summary>
        /// Recursive: a hidden, disabled or childless control yields false; otherwise any
        /// descendant with CanSelect yields true.
        /// </summary>
        private static bool ContainsSelectableControl(Control control)
        {
            if (control == null || !control.HasChildren || !control.Visible || !control.Enabled)
                return false;

            foreach (Control childControl in control.Controls)
            {
                if (childControl.CanSelect)
                    return true;

                if (childControl.HasChildren && ContainsSelectableControl(childControl))
                    return true;
            }

            return false;
        }
        #endregion // ContainsSelectableControl

        #region SetSelectedTaskPaneTool

        /// <summary>
        /// Activation follows IsActive, so a background task pane changes selection without taking
        /// focus.
        /// </summary>
        private void SetSelectedTaskPaneTool(ToolBase newTool, bool allowCancel)
        {
            this.SetSelectedTaskPaneTool(newTool, allowCancel, this.IsActive);
        }

        /// <summary>
        /// Main selection path. The tool is first mapped to ToolBeingDisplayed, and one equal by
        /// reference or by key to the current selection counts as unchanged: no events or history,
        /// only activation. For a new tool, its type is validated and it is mapped to this
        /// toolbar's instance. BeforeTaskPaneToolSelected runs next; it can cancel only when
        /// allowCancel is true. Layout is then suspended, the old tool releases its control, the
        /// reference, history and buttons are updated, the control is parented and layout resumes.
        /// Activation and the after event come last.
        /// </summary>
        private void SetSelectedTaskPaneTool(ToolBase newTool, bool allowCancel, bool activateControl)
        {
            if (newTool != null)
                newTool = newTool.ToolBeingDisplayed;

            bool newToolIsDifferent = true;

            if (newTool == this.SelectedTaskPaneTool)
                newToolIsDifferent = false;

            // A tool instance with the same key should be considered to be a duplicate, which we don't
            // need to update.
            if (newToolIsDifferent && null != newTool && null != this.selectedTaskPaneTool && newTool.Key == this.selectedTaskPaneTool.Key)
                newToolIsDifferent = false;

            if (newToolIsDifferent)
            {
                // the tool reference now takes the place of the serialized key
                this.selectedTaskPaneToolKey = null;

                // Same type rule as HomeTaskPaneTool: a task pane tool, a wrapper of one, or a
                // placeholder with no underlying tool.
                if (null != newTool && !(newTool is TaskPaneTool || newTool.UnderlyingTool is TaskPaneTool))
				{
					if (!(newTool is MdiMergePlaceholderTool) || newTool.UnderlyingTool != null)
						throw new ArgumentException(SR.GetString("LE_V2_Exception_125", "SelectedTaskPaneTool"));
				}

				if ( newTool != null )
				{
					// Looked up by key and replaced with this toolbar's instance; a
					// manager-attached toolbar throws when the key is missing.
					int index = this.Tools.IndexOf( newTool.Key );

					if ( index < 0 && this.ToolbarsManager != null )
						throw new ArgumentException( SR.GetString( "LE_V2_Exception_126" ) );

					// get the tool instance associated with the toolbar
					newTool = this.Tools[index];
				}


				if (this.ToolbarsManager != null)
                {
                    BeforeTaskPaneToolSelectedEventArgs e = new BeforeTaskPaneToolSelectedEventArgs(newTool, this);
                    this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeTaskPaneToolSelected, e);

                    // Cancellation is checked before any state is touched, so a cancelled change
                    // leaves the old selection intact.
                    if (e.Cancel && allowCancel)
                        return;
                }

                UltraPagerContentControl pagerContentControl = this.PagerContentControl;

                if (pagerContentControl != null)
                    pagerContentControl.SuspendLayout();

                ToolBase oldTool = this.selectedTaskPaneTool;

                // if the tool is being moved to another container, clear the association with the 
                // toolbar so the tool no longer tries to send events to the toolbar for this area
                if (oldTool != null)
                {
                    // The previous task pane tool stops containing its control before the new one
                    // is installed.
                    if (oldTool is TaskPaneTool || oldTool.UnderlyingTool is TaskPaneTool)
						oldTool.SetToolWithContainedControl(false, this.ToolbarsManager.GetToolbarDockArea(this));
                }

                this.selectedTaskPaneTool = newTool;

                // After Back or Forward the history already points at this key, so nothing is
                // added. Example: [A,B,C] at C, Back moves to B, and selecting B leaves C
                // available for Forward.
                this.AddToHistory(newTool);

                this.VerifyNavigateButtonState();

                // With layout still suspended, the pager's hosted control is swapped to match the
                // new selection.
                this.EnsureSelectedToolControlIsParented();

                // re-enable
                if (pagerContentControl != null)
                    pagerContentControl.ResumeLayout(true);
            }

            if (activateControl)
                this.Activate(true);

            if (newToolIsDifferent)
            {
                if (this.ToolbarsManager != null)
                    this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterTaskPaneToolSelected, new TaskPaneToolbarEventArgs(this));

                this.NotifyPropChange(PropertyIds.SelectedTaskPaneTool);
            }
        }

        /// <summary>
        /// Does nothing without a manager. Home is enabled when a home tool exists. Default never
        /// reaches the switch, because the resolved property maps it to None or History.
        /// </summary>
        private void VerifyNavigateButtonState()
        {
            if (null == this.ToolbarsManager)
                return;

            this.NavigateHomeTool.SharedProps.Enabled = this.CanNavigateToHomeTool;

			switch ( this.NavigationButtonStyleResolved )
            {
				case Win.UltraWinToolbars.NavigationButtonStyle.Linear:
					// Linear style enables back or forward when Tools has a previous or next tool
					// relative to the selection.
					this.NavigatePreviousTool.SharedProps.Enabled = this.SelectedTaskPaneTool != null && Tools.GetPreviousTool( this.SelectedTaskPaneTool, true, true, false, false ) != null;
                    this.NavigateNextTool.SharedProps.Enabled = this.SelectedTaskPaneTool != null && Tools.GetNextTool( this.SelectedTaskPaneTool, true, true, false, false ) != null;
                    break;
                
                case Win.UltraWinToolbars.NavigationButtonStyle.History:
                    // History style mirrors the history's ability to move.
                    this.NavigateNextTool.SharedProps.Enabled = this.History.CanMoveForward;
                    this.NavigatePreviousTool.SharedProps.Enabled = this.History.CanMoveBack;
					break;
				
				case Win.UltraWinToolbars.NavigationButtonStyle.None:
					// disable the next/last buttons if we won't be showing them
					this.NavigateNextTool.SharedProps.Enabled = false;
					this.NavigatePreviousTool.SharedProps.Enabled = false;
                    break;
            }
        }

        #endregion // SetSelectedTaskPaneTool

        #endregion // Private Methods

        #region Internal Methods

        #region Activate

        /// <summary>
        /// Does nothing if there is no selected control or it already contains focus. Without
        /// honorAutoActivate it always focuses. Otherwise AutoActivateControl True or False
        /// decides, and Default focuses only when the control or one of its descendants can be
        /// selected.
        /// </summary>
        internal void Activate(bool honorAutoActivate)
        {
            if (this.selectedTaskPaneTool != null &&
                this.selectedTaskPaneTool.Control != null &&
                !this.selectedTaskPaneTool.Control.ContainsFocus)
            {
                TaskPaneTool taskPaneTool = (this.selectedTaskPaneTool is TaskPaneTool ? this.selectedTaskPaneTool : this.selectedTaskPaneTool.UnderlyingTool) as TaskPaneTool;

                bool activate;

                // if we're not honoring the autoactivate setting, activate always.
                if (!honorAutoActivate)
                {
                    activate = true;
                }
                else if (taskPaneTool.AutoActivateControl == DefaultableBoolean.False)
                {
                    activate = false;
                }
                else if (taskPaneTool.AutoActivateControl == DefaultableBoolean.True)
                {
                    activate = true;
                }
                else
                {
                    // by default only activate if the control or one of its children can take focus
                    activate = this.selectedTaskPaneTool.Control.CanSelect || UltraTaskPaneToolbar.ContainsSelectableControl(this.selectedTaskPaneTool.Control);
                }

                if (activate)
                    ToolbarsManagerUtilities.FocusControl(this.selectedTaskPaneTool.Control);
            }
        }

        #endregion // Activate

        #region Clone

        internal override UltraToolbarBase Clone()
		{
			// A new toolbar with the same key, filled by InitializeFrom.
			UltraToolbar clone = new UltraTaskPaneToolbar(this.Key);
			clone.InitializeFrom(this);
			return clone;
		}
        #endregion // Clone

        #region EnforceFloatingSizeMinMax

        // given the size of the toolbar and the content of the pane, determine
        // if we need to limit the max or min based on the properties
        internal Size EnforceFloatingSizeMinMax(Size currentSize, Size newSize)
        {
            // Both sizes are converted to content sizes, then the max and min limits are applied,
            // then the header minimum widths, and the header height is added back. Example: header
            // area 48, min 150x100, max 400x300, current content 300x250, requested content
            // 500x400 gives 400x300, returned as 400x348.
            int headerAreaHeight = this.HeaderAreaHeight;

            // we want to adjust both of these locally so build the width/height back
            // up with the base offsets of the header toolbar
            newSize.Height -= headerAreaHeight;
            currentSize.Height -= headerAreaHeight;

            // Each limit is measured against the current size as well, so a window already beyond
            // a limit can keep its current size but cannot move further past it.
            if (this.floatingContentSizeMax.Width > 0)
                newSize.Width = Math.Min(newSize.Width, Math.Max(currentSize.Width, this.floatingContentSizeMax.Width));

            if (this.floatingContentSizeMax.Height > 0)
                newSize.Height = Math.Min(newSize.Height, Math.Max(currentSize.Height, this.floatingContentSizeMax.Height));

            if (this.floatingContentSizeMin.Width > 0)
                newSize.Width = Math.Max(newSize.Width, Math.Min(currentSize.Width, this.floatingContentSizeMin.Width));

            if (this.floatingContentSizeMin.Height > 0)
                newSize.Height = Math.Max(newSize.Height, Math.Min(currentSize.Height, this.floatingContentSizeMin.Height));

            // Width never drops below the header's minimum width or, when shown, the navigation
            // area's width.
            newSize.Width = Math.Max(newSize.Width, this.MinimumHeaderToolbarWidth);

            if (this.ShowNavigationArea)
                newSize.Width = Math.Max(newSize.Width, this.NavigationAreaWidth);

            // make sure we didn't overshoot our mins
            if (newSize.Height < 0)
                newSize.Height = 0;

            // now put back the size for the header toolbar
            newSize.Height += headerAreaHeight;

            return newSize;
        }
        #endregion // EnforceFloatingSizeMinMax

        #region EnsureSelectedToolControlIsParented

        internal void EnsureSelectedToolControlIsParented()
        {
            // Without a pager control or manager there is nothing to parent yet.
            UltraPagerContentControl pagerControl = this.PagerContentControl;

            // if the pager control hasn't been created yet, wait until it is
            if (pagerControl == null)
                return;

            if (this.ToolbarsManager == null)
                return;

            // With no selection, whatever control the pager hosts is detached.
            if (null == this.selectedTaskPaneTool)
            {
                if (null == this.pagerInfo.Control)
                    return;

                // no selected tool - remove whatever control we currently have parked in the pager
                this.ToolbarsManager.ReparentControl(this.pagerInfo.Control, null, null);
            }
            else if (this.pagerInfo.Control != this.SelectedTaskPaneTool.Control)
            {
                // the selected tool already hosts its control
                if (this.SelectedTaskPaneTool.ToolWithContainedControl == this.SelectedTaskPaneTool)
                    return;

                // first remove the current control from the pager
                if (this.pagerInfo.Control != null)
                {
                    // The pager's current control is detached before the selected tool installs
                    // its own control in this dock area.
                    this.ToolbarsManager.ReparentControl(this.pagerInfo.Control, null, null);
                }

				// now let the selected tool host its control in the pager
				if (this.SelectedTaskPaneTool is TaskPaneTool || this.SelectedTaskPaneTool.UnderlyingTool is TaskPaneTool)
					this.SelectedTaskPaneTool.SetToolWithContainedControl(true, this.ToolbarsManager.GetToolbarDockArea(this));
            }
        }
		#endregion // EnsureSelectedToolControlIsParented

		#region InitializeFrom

		internal override void InitializeFrom(UltraToolbarBase toolbar)
		{
			// Copies only scalar settings. Tools are copied as keys, so the references are
			// resolved later against the new toolbar's own Tools. Appearance holders, menu
			// settings and history are not copied by this method.
			base.InitializeFrom(toolbar);

			UltraTaskPaneToolbar source = toolbar as UltraTaskPaneToolbar;

			if (source == null)
				return;

			// copy all our property values
			this.dockedContentExtent = source.dockedContentExtent;
			this.dockedContentExtentMin = source.dockedContentExtentMin;
			this.dockedContentExtentMax = source.dockedContentExtentMax;

			this.floatingContentSize = source.floatingContentSize;
			this.floatingContentSizeMax = source.floatingContentSizeMax;
			this.floatingContentSizeMin = source.floatingContentSizeMin;

			this.homeTaskPaneToolKey = source.HomeTaskPaneToolKey;
			this.selectedTaskPaneToolKey = source.SelectedTaskPaneToolKey;

			this.navigationButtonStyle = source.navigationButtonStyle;

			this.allowResize = source.allowResize;

			this.allowNavigationViaMenu = source.allowNavigationViaMenu;

			this.showHomeButton = source.showHomeButton;
			this.toolResizeMode = source.toolResizeMode;
		}

		#endregion // InitializeFrom

		#region InternalSetNavigationMenuSettings

		internal void InternalSetNavigationMenuSettings(MenuSettings menuSettings)
		{
			// Passing null detaches the menu from borrowed settings, as
			// OnAfterSetUnderlyingToolbar and OnBeforeSetUnderlyingToolbar do.
			this.NavigationMenuTool.InternalSetMenuSettings(menuSettings, false);
		}
		#endregion // InternalSetNavigationMenuSettings

		#region IsToolDisplayedInNavigationArea

		internal bool IsToolDisplayedInNavigationArea(ToolBase tool)
        {
            // A placeholder is mapped to its underlying tool. The tool must be, or wrap, a
            // TaskPaneNavigationTool, since its ToolType is read without a null check.
            TaskPaneNavigationTool taskPaneNavigationTool = (tool is MdiMergePlaceholderTool ? tool.UnderlyingTool : tool) as TaskPaneNavigationTool;

            switch (taskPaneNavigationTool.ToolType)
            {
                case TaskPaneNavigationToolType.Home:
                    // A button belongs to the navigation area exactly when it is not placed in the
                    // header toolbar.
                    return !this.ShowHomeButtonInToolbar;
                case TaskPaneNavigationToolType.Back:
                case TaskPaneNavigationToolType.Forward:
                    return !this.ShowNextPreviousButtonInToolbar;
            }

            return true;
        }
        #endregion // IsToolDisplayedInNavigationArea

        #region OnPagerControlCreated

        internal void OnPagerControlCreated(UltraPagerContentControl contentControl)
        {
            // Connects the pager to the new content control and subscribes to focus and disposal;
            // OnPagerContentControlDisposed removes these three handlers.
            this.PagerInfo.ContentControl = contentControl;

            // subscribe to events

            contentControl.Enter += new EventHandler(this.OnPagerContentControlEnter);
            contentControl.Leave += new EventHandler(this.OnPagerContentControlLeave);
            contentControl.Disposed += new EventHandler(this.OnPagerContentControlDisposed);
        }
        #endregion // OnPagerControlCreated

        #region OnTaskPaneToolClick

        internal void OnTaskPaneToolClick(ToolBase tool)
        {
            // A click can be cancelled by the before event and always tries to activate the
            // control.
            this.SetSelectedTaskPaneTool(tool, true, true);
        }
        #endregion // OnTaskPaneToolClick

        #region ProcessNavigationButton

        internal void ProcessNavigationButton(TaskPaneNavigationToolType toolType)
        {
            // Linear mode is taken from the stored style, not the resolved one.
            bool isLinear = this.NavigationButtonStyle == Win.UltraWinToolbars.NavigationButtonStyle.Linear;

            ToolBase newTool = null;

            switch (toolType)
            {
                case TaskPaneNavigationToolType.Home:
                    if (this.CanNavigateToHomeTool)
                    {
                        newTool = this.homeTaskPaneTool;
                    }
                    break;

                case TaskPaneNavigationToolType.Back:
                    // Linear moves through Tools order. History mode moves the history first and
                    // then looks up the tool for the new current key, so SetSelectedTaskPaneTool
                    // sees that key as current and adds no entry.
                    if (isLinear)
                    {
                        if (null != this.SelectedTaskPaneTool)
                            newTool = this.Tools.GetPreviousTool(this.SelectedTaskPaneTool, true, true, false, false);
                    }
                    else if (this.History.CanMoveBack)
                    {
                        this.History.MoveBack();
                        newTool = this.Tools[this.History.CurrentItem];
                    }
                    break;

                case TaskPaneNavigationToolType.Forward:
                    if (isLinear)
                    {
                        if (null != this.SelectedTaskPaneTool)
                            newTool = this.Tools.GetNextTool(this.SelectedTaskPaneTool, true, true, false, false);
                    }
                    else if (this.History.CanMoveForward)
                    {
                        this.History.MoveForward();
                        newTool = this.Tools[this.History.CurrentItem];
                    }
                    break;
            }

            if (newTool != null)
            {
                this.SetSelectedTaskPaneTool(newTool, true, true);
            }
        }
        #endregion // ProcessNavigationButton

        #region ReparentPagerControl

        internal void ReparentPagerControl(UltraToolbarsDockArea dockArea, bool createIfNull)
		{
			// Only at run time with a manager. Without a dock area nothing is created, and the
			// control is only moved when a dock area is given.
			if ( null == this.ToolbarsManager || this.ToolbarsManager.IsDesignMode )
				return;

			if ( null == dockArea && createIfNull )
				createIfNull = false;

			UltraPagerContentControl pagerContentControl = this.PagerContentControl;

			if ( pagerContentControl == null )
			{
                // Only create the control if we're told to
                if (createIfNull == false)
                    return;

                // A newly created pager control may still be null, in which case nothing is
                // reparented.
                pagerContentControl = this.ToolbarsManager.CreateToolbarPagerControl(this);
				if ( null == pagerContentControl )
					return;
			}

			// move the pager under the dockarea
			if ( null != dockArea )
			{
				this.ToolbarsManager.ReparentControl( (System.Windows.Forms.Control)pagerContentControl, (Control)dockArea, null );
            }
		}
		#endregion // ReparentPagerControl

		#region ResolveNavigationAreaAppearance

		internal void ResolveNavigationAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraToolbarsManager tm = this.ToolbarsManager;

			if ( null == tm )
				return;

            // Appearance is resolved in this order: style role before, then the underlying and own
            // appearances, then style role after. A Microsoft color table then supplies the back
            // color only if it is still requested.
            ResolutionOrderInfo roInfo = StyleUtils.GetResolutionOrder(tm);
            AppStyling.UIRole uiRole = StyleUtils.GetRole(tm, StyleUtils.Role.TaskPaneNavigationButtonArea);

            if (roInfo.UseStyleBefore)
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            if (roInfo.UseControlInfo)
            {
                if (this.UnderlyingTaskPaneToolbar != null && this.UnderlyingTaskPaneToolbar.HasNavigationButtonAreaAppearance)
                    this.UnderlyingTaskPaneToolbar.NavigationButtonAreaAppearance.MergeData(ref appearance, ref requestedProps);

                if (this.HasNavigationButtonAreaAppearance)
                    this.NavigationButtonAreaAppearance.MergeData(ref appearance, ref requestedProps);
            }

            if (roInfo.UseStyleAfter)
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            MicrosoftColorTable msColors = tm.MSColors;

			if ( null != msColors && UltraToolbarsManager.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = msColors.TaskPaneNavigationArea;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
		#endregion // ResolveNavigationAreaAppearance

		#region ResolveTaskPaneAppearance

		internal void ResolveTaskPaneAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraToolbarsManager tm = this.ToolbarsManager;

			if ( null == tm )
				return;

            // Same order as ResolveNavigationAreaAppearance, using this toolbar's role and
            // Appearance.
            ResolutionOrderInfo roInfo = StyleUtils.GetResolutionOrder(tm);
            UIRole uiRole = this.UIRole;

            if (roInfo.UseStyleBefore)
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            if (roInfo.UseControlInfo)
            {
                if (this.UnderlyingTaskPaneToolbar != null && this.UnderlyingTaskPaneToolbar.HasAppearance)
                    this.UnderlyingTaskPaneToolbar.Appearance.MergeData(ref appearance, ref requestedProps);

                if (this.HasAppearance)
                    this.Appearance.MergeData(ref appearance, ref requestedProps);
            }

            if (roInfo.UseStyleAfter)
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // An unresolved back color falls back to the color table's content color, then the
            // OfficeXP menu color, then SystemColors.Control; the flag is cleared so later stages
            // keep it.
            if (UltraToolbarsManager.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
			{
				MicrosoftColorTable msColors = tm.MSColors;
				if ( null != msColors )
					appearance.BackColor = msColors.TaskPaneContentArea;
				else if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
					appearance.BackColor = XPItemColor.MenuDroppedBackColor;
				else
					appearance.BackColor = SystemColors.Control;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
		#endregion // ResolveTaskPaneAppearance

		#endregion // Internal Methods

		#region Protected Methods

		#region GetObjectData

		/// <summary>
		/// Returns the data associated with this object.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,	Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);

			// History lists are written only when the StreamingContext's Context is a boxed true.
			bool serializeHistoryList = context.Context is bool ? (bool)context.Context : false;

			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeNavigationButtonAreaAppearance() )
				Utils.SerializeProperty( info, "NavigationButtonAreaAppearance", this.navigationButtonAreaAppearanceHolder );

			if ( this.ShouldSerializeActiveCaptionAppearance() )
				Utils.SerializeProperty( info, "ActiveCaptionAppearance", this.activeCaptionAppearanceHolder );

			if ( this.ShouldSerializeScrollButtonAppearance() )
				Utils.SerializeProperty( info, "ScrollButtonAppearance", this.scrollButtonAppearanceHolder );

			if ( this.ShouldSerializeHotTrackScrollButtonAppearance() )
				Utils.SerializeProperty( info, "HotTrackScrollButtonAppearance", this.hotTrackScrollButtonAppearanceHolder );

			if ( this.ShouldSerializeAllowResize() )
				Utils.SerializeProperty( info, "AllowResize", this.allowResize );

			if ( this.ShouldSerializeAllowNavigationViaMenu() )
            Utils.SerializeProperty( info, "AllowNavigationViaMenu", this.allowNavigationViaMenu );

			if ( this.ShouldSerializeDockedContentExtent() )
				Utils.SerializeProperty( info, "DockedContentExtent", this.dockedContentExtent );

			if ( this.ShouldSerializeDockedContentExtentMin() )
				Utils.SerializeProperty( info, "DockedContentExtentMin", this.dockedContentExtentMin );

			if ( this.ShouldSerializeDockedContentExtentMax() )
				Utils.SerializeProperty( info, "DockedContentExtentMax", this.dockedContentExtentMax );

            if (this.ShouldSerializeFloatingContentSize())
                Utils.SerializeProperty(info, "FloatingContentSize", this.floatingContentSize);

            if (this.ShouldSerializeFloatingContentSizeMin())
                Utils.SerializeProperty(info, "FloatingContentSizeMin", this.floatingContentSizeMin);

            if (this.ShouldSerializeFloatingContentSizeMax())
                Utils.SerializeProperty(info, "FloatingContentSizeMax", this.floatingContentSizeMax);

			// Tools are stored as keys, so deserialization restores them through
			// InitializeSerializedToolsFromKey.
			if ( this.ShouldSerializeHomeTaskPaneTool() )
				Utils.SerializeProperty( info, "HomeTaskPaneToolKey", this.HomeTaskPaneToolKey );

			if ( this.ShouldSerializeSelectedTaskPaneTool() )
				Utils.SerializeProperty( info, "SelectedTaskPaneToolKey", this.SelectedTaskPaneToolKey );

			if ( this.ShouldSerializeNavigationButtonStyle() )
				Utils.SerializeProperty( info, "NavigationButtonStyle", this.NavigationButtonStyle );

			if ( this.ShouldSerializeNavigationMenuSettings() )
				Utils.SerializeProperty(info, "NavigationMenuSettings", this.NavigationMenuSettings);

			if ( this.ShouldSerializeShowHomeButton() )
				Utils.SerializeProperty( info, "ShowHomeButton", this.ShowHomeButton );

			if ( this.ShouldSerializeToolResizeMode() )
				Utils.SerializeProperty( info, "ToolResizeMode", this.ToolResizeMode );

			// the history lists are only saved when requested through the streaming context
			if ( serializeHistoryList )
			{
				// The merge snapshot is saved under its own name. The pre-merge list is preferred
				// as "HistoryList", so the history restored is the one covering all tools; without
				// it, a non-empty active history is written.
				if ( this.snapShotMdiMergedHistoryList != null )
					Utils.SerializeProperty( info, "MdiMergedHistoryList", this.snapShotMdiMergedHistoryList );

				// save the history list that represents the state of navigation going back to all tools, not
				// just the tools when the pane was merged in.
				if ( this.snapShotNonMdiMergeHistoryList != null )
					Utils.SerializeProperty( info, "HistoryList", this.snapShotNonMdiMergeHistoryList );
				else if ( this.history != null && this.history.Count > 0 )
					Utils.SerializeProperty( info, "HistoryList", this.history );
			}

		}

		#endregion // GetObjectData

		#region OnDeserialization

		/// <summary>
		/// Invoked after an object has been deserialized.
		/// </summary>
		/// <param name="sender"></param>
		protected virtual void OnDeserialization( object sender )
		{
		}
		#endregion // OnDeserialization

		#endregion // Protected Methods

        #endregion // Methods

        #region Base Class Overrides

        #region GetMinimumFloatingSize

        internal override Size GetMinimumFloatingSize()
        {
            // Starts from the content minimum, adds the header area height, raises the width to
            // the header minimum, then adds fixed allowances of 8 and 6 pixels. Example: min 0x0,
            // header area 48, width 115 gives 121x56.
            Size size = this.FloatingContentSizeMin;

            size.Height += this.HeaderAreaHeight;
            size.Width = Math.Max(size.Width, this.MinimumHeaderToolbarWidth);

            // The size is for the content area.
            size.Height += 8;
            size.Width += 6;

            return size;
        }
        #endregion // GetMinimumFloatingSize

        #region CalculateFloatingWindowSize

        internal override Size CalculateFloatingWindowSize()
        {
            // A runtime FloatingSize wins. Otherwise the content size is used; if that is empty,
            // 200x350 clamped by the min and max sizes is used. The header is then added. Example:
            // max width 180 and min height 400 give 180x400 before the header.
            Size returnSize = this.FloatingSize;
            if (returnSize.IsEmpty)
            {
                if (this.floatingContentSize.IsEmpty)
                {
                    returnSize = new Size(200, 350);

                    if (this.floatingContentSizeMax.Width > 0)
                        returnSize.Width = Math.Min(returnSize.Width, this.floatingContentSizeMax.Width);

                    if (this.floatingContentSizeMax.Height > 0)
                        returnSize.Height = Math.Min(returnSize.Height, this.floatingContentSizeMax.Height);

                    if (this.floatingContentSizeMin.Width > 0)
                        returnSize.Width = Math.Max(returnSize.Width, this.floatingContentSizeMin.Width);

                    if (this.floatingContentSizeMin.Height > 0)
                        returnSize.Height = Math.Max(returnSize.Height, this.floatingContentSizeMin.Height);
                }
                else
                {
                    returnSize = this.floatingContentSize;
                }

                returnSize = this.CalculateFloatingSizeHelper(returnSize);
            }

            return returnSize;
        }
        #endregion // CalculateFloatingWindowSize

        #endregion // Base Class Overrides

        #region IToolsCollectionOwner Members

        AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection(ToolsCollectionBase toolsCollection)
        {
            // Merge placeholders may share keys with other tools in this collection.
            return AllowDuplicates.AllowMergePlaceholderDuplicates;
        }

        bool IToolsCollectionOwner.CanAddTool(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            // Only task pane tools and MDI merge placeholders may be added; other tool types are
            // rejected.
            return tool is TaskPaneTool || tool is MdiMergePlaceholderTool;
        }

        #endregion

        #region IDeserializationCallback Members

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // Event subscriptions are not serialized, so the holders are re-hooked here. The
            // header toolbar is put back on this toolbar's settings, and the parked menu settings
            // are applied once and dropped. The virtual hook runs last.
            if (this.appearanceHolder != null)
                this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (this.activeCaptionAppearanceHolder != null)
                this.activeCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (this.hotTrackScrollButtonAppearanceHolder != null)
                this.hotTrackScrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (this.scrollButtonAppearanceHolder != null)
                this.scrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (this.navigationButtonAreaAppearanceHolder != null)
                this.navigationButtonAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // update the header toolbar
            if (this.headerToolbar != null)
            {
                this.headerToolbar.InternalSetToolbarSettings(this.Settings);
            }

            // the deserialized menu settings can only be applied once the navigation
            // menu tool is available
            if (this.serializedMenuSettings != null)
            {
                this.NavigationMenuTool.InternalSetMenuSettings(this.serializedMenuSettings, true);
                this.serializedMenuSettings = null;
            }

            this.OnDeserialization(sender);
        }

        #endregion
    }
		#endregion // UltraTaskPaneToolbar Class
}
