using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Security;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infragistics.Win.Misc;
using System.Globalization;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.Design;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid {
  /// <summary>
  /// The type converter lets design-time code generation recreate a group through the (key, id) or
  /// (id) public constructor. ISerializable handles binary persistence through GetObjectData and
  /// the protected deserialization constructor.
  /// </summary>
  [TypeConverter(typeof(UltraGridGroup.UltraGridGroupTypeConverter))]
  [Serializable]
  public class UltraGridGroup : KeyedSubObjectBase, ISerializable, IProvideRowLayoutColumnInfo, ILayoutGroup {
    /// <summary>
    /// Cached position in the band's Groups collection. Index revalidates it on every read and
    /// refreshes it with IndexOf when it is stale.
    /// </summary>
    private int index;
   
    /// <summary>
    /// Stored width in pixels. 0 means no width was set; Width then reports the preferred header
    /// width instead, and ShouldSerializeWidth skips it.
    /// </summary>
    private int width = 0;

    private AppearanceHolder cellAppearanceHolder;
    private GroupHeader header;
    private UltraGridBand band;
    private bool hidden;
    /// <summary>
    /// Padding added to every preferred header width, so even a group with an empty caption and no
    /// adornments measures at least this wide.
    /// </summary>
    private const int MIN_GROUP_WIDTH = 14;
    private GroupsCollection groupsCollection;
    private GroupColumnsCollection groupColumnsCollection;
    /// <summary>
    /// Width shown while a resize drag is in progress. 0 means no drag, and GetActualWidth then
    /// falls back to width.
    /// </summary>
    private int widthDuringDrag;
    /// <summary>
    /// Band ColumnsVersion last seen by the Columns getter. When the band's version differs,
    /// Columns prunes members that the band no longer contains.
    /// </summary>
    private int orderedColumnsVersion;
    /// <summary>
    /// Set only by the copy constructor used for cloning. It holds the source group plus the
    /// proposed width, visible position and width range that before-events expose. IsClone tests
    /// whether it is set.
    /// </summary>
    private GroupCloneData cloneData;
    /// <summary>
    /// True only while this group is raising a BeforeGroupPosChanged event; SetWidth, Swap and the
    /// move helper set it just before firing and clear it right after.
    /// </summary>
    private bool hasBeforePosChanged;
    /// <summary>
    /// Set through the FirstItem and LastItem properties, whose setters also push first/last flags
    /// down into the member columns. FirstItem also adds the row selector extent to OverallWidth.
    /// </summary>
    private bool firstItem;
    private bool lastItem;
    /// <summary>
    /// Identifier unique within the band's groups, drawn from Groups.GetUniqueID. During
    /// deserialization, columns name their group by it (GroupId), and the type converter passes it
    /// to the generated constructor call. 0 means not yet assigned.
    /// </summary>
    private int internalID;
    private RowLayoutColumnInfo rowLayoutGroupInfo;
    /// <summary>
    /// Re-entrancy guard for VerifyRowLayoutCache, cleared in its finally block.
    /// </summary>
    private bool inVerifyRowLayoutCache;
    private LayoutContainerCalcSize layoutContainerCalcSize;
    /// <summary>
    /// Positions the direct child groups and columns by their own constraints only. This yields
    /// layoutItemDimensions (their origins) and the group's own span in layout cells.
    /// </summary>
    private GridBagLayoutManager gridBagLayoutManagerHelper;
    private GridBagLayoutItemDimensionsCollection layoutItemDimensions;
    private GridBagLayoutItemDimensionsCollection layoutItemDimensionsHeaderArea;
    private GridBagLayoutItemDimensionsCollection layoutItemDimensionsCellArea;
    /// <summary>
    /// Cell-area and header-area managers, rebuilt by VerifyRowLayoutCache. They are internal so
    /// other grid code can read them directly without triggering verification, which the
    /// HeaderLayoutManager and RowLayoutManager properties do trigger.
    /// </summary>
    internal GridBagLayoutManager gridBagRowLayoutManager;
    internal GridBagLayoutManager gridBagHeaderLayoutManager;
    /// <summary>
    /// Exists only while the band has summaries and is not in card view; otherwise
    /// VerifyRowLayoutCache sets it back to null.
    /// </summary>
    private GridBagLayoutManager gridBagSummaryLayoutManager;
    private GroupLayoutItemCellContent groupLayoutItemCellContent;
    private GroupLayoutItemHeaderContent groupLayoutItemHeaderContent;
    private GroupLayoutItemSummaryContent groupLayoutItemSummaryContent;
    /// <summary>
    /// Set whenever member columns, their widths or the expanded state change. GetWidth checks it
    /// and calls AdjustGroupWidth before it answers.
    /// </summary>
    internal bool groupWidthNeedsAdjusting;
    /// <summary>
    /// Layout GroupHeaderHeightVersionNumber at the last card label measurement. ClearFontCache
    /// decrements it so it no longer matches and the next verification remeasures.
    /// </summary>
    private int verifiedGroupHeaderHeightVersionNumber;
    private DefaultableBoolean allowGroupCollapsing;
    /// <summary>
    /// Gap in pixels added after the expansion indicator when computing the preferred header width.
    /// </summary>
    internal const int GROUP_EXPANSIONINDICATOR_PADDING = 2;
    /// <summary>
    /// Band RowLayoutCacheVersion that the cached layout data was built for. It starts at -1 so a
    /// new group's first verification normally rebuilds.
    /// </summary>
    private int verifiedRowLayoutCacheVersion = -1;
    private Size preferredRowLayoutSize = Size.Empty;
    private Size preferredHeaderLayoutSize = Size.Empty;
    private Size minimumRowLayoutSize = Size.Empty;
    private Size minimumHeaderLayoutSize = Size.Empty;
    /// <summary>
    /// Empty means the label has not been measured. _Prev keeps the previous measurement so a
    /// change in height can be detected and the grid invalidated.
    /// </summary>
    private Size cachedCardLabelSize = Size.Empty;
    private Size cachedCardLabelSize_Prev = Size.Empty;
    /// <summary>
    /// Groups start expanded and are hidden when a parent group collapses; the ShouldSerialize
    /// methods persist only departures from these defaults.
    /// </summary>
    private bool expanded = true;
    private bool hiddenWhenParentGroupCollapsed = true;
   
    [EditorBrowsable(EditorBrowsableState.Never)]
    public UltraGridGroup() : base() {

      // With no band yet, the setters called by Reset see Band null and skip their band-level
      // invalidation. internalID stays 0 until InitBand assigns one.
      this.Reset();
    }
    /// <summary>
    /// Used by code that the type converter generates. The supplied id is kept as the group's
    /// identity, so InitBand will not draw a new one.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public UltraGridGroup(int id) : base() {

      this.Reset();

      this.internalID = id;

    }
    /// <summary>
    /// Keyed variant used by the type converter when the group has a non-empty key; it keeps the
    /// given id in the same way.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public UltraGridGroup(string key, int id) : base (key){

      this.Reset();

      this.internalID = id;
    }
    /// <summary>
    /// band.Groups is read before anything else, so band must not be null. A new id is drawn from
    /// the band's groups only when none has been set.
    /// </summary>
    internal UltraGridGroup(UltraGridBand band) : base() {

      this.band = band;
      this.groupsCollection = this.band.Groups;
      this.Reset();

      if (this.band != null) {
        if (this.internalID == 0)
          this.internalID = this.band.Groups.GetUniqueID();
      }

    }

    /// <summary>
    /// Same as the band-only constructor, but the key is given to the base class before Reset runs.
    /// </summary>
    internal UltraGridGroup(UltraGridBand band, string key) : base(key) {
      this.band = band;
      this.groupsCollection = this.band.Groups;
      this.Reset();

      if (this.band != null) {
        if (this.internalID == 0)
          this.internalID = this.band.Groups.GetUniqueID();
      }
    }
    /// <summary>
    /// Builds a clone for a before-event. It copies the key, a cloned header re-pointed at the
    /// clone, a copy of the column list and the row layout info. It snapshots the source's width,
    /// visible position and allowed width range into cloneData. The clone shares the source's band
    /// but is not added to the band's Groups here, and it keeps internalID 0.
    /// </summary>
    internal UltraGridGroup(UltraGridGroup group, bool byMouse) : base() {
      this.band = group.Band;
      this.groupsCollection = this.band.Groups;
      this.cloneData = new GroupCloneData();

      this.Key = group.Key;

      if (group.header != null) {
        this.header = group.header.Clone();
        // The cloned header is re-pointed so that it belongs to the clone rather than to the
        // source group.
        this.header.InitGroup(this);
      }

      if (this.cloneData != null) {
        this.cloneData.clonedFromGroup = group;
        this.cloneData.width = group.Width;
        this.cloneData.visiblePosition = group.Header.VisiblePosition;
        // The range is computed on the source group with groupResize true, which matches the call
        // SetWidth makes, so handlers see the same limits SetWidth applies.
        group.GetGroupWidthRange(byMouse, true, ref this.cloneData.minWidth, ref this.cloneData.maxWidth);
      }

      if (group.groupColumnsCollection != null) {
        this.groupColumnsCollection = group.groupColumnsCollection.Clone();
      } else
        this.groupColumnsCollection = null;

      // Row layout info is copied only when the source's info has non-default settings. Otherwise
      // the clone's info is created lazily with default values when first read.
      if (group.rowLayoutGroupInfo != null && group.ShouldSerializeRowLayoutGroupInfo())
        this.RowLayoutGroupInfo.InitializeFrom(group.RowLayoutGroupInfo);
    }


    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal int InternalID {
      get {
        return this.internalID;
      }
    }
    /// <summary>
    /// Header, member columns and row layout info are not part of this test, so a group customized
    /// only in those reports false here.
    /// </summary>
    protected internal bool ShouldSerialize() {

      return (this.ShouldSerializeCellAppearance() ||
                  this.ShouldSerializeHidden() ||
                  this.ShouldSerializeKey() ||
                  base.ShouldSerializeTag() ||
                  this.ShouldSerializeWidth() ||
                  this.ShouldSerializeHiddenWhenParentGroupCollapsed() ||
                  this.ShouldSerializeAllowGroupCollapsing() ||
                  this.ShouldSerializeExpanded()
                  );
    }

    /// <summary>
    /// Resets the Hidden, CellAppearance, HiddenWhenParentGroupCollapsed, AllowGroupCollapsing, Expanded and RowLayoutGroupInfo properties to their default values. Removes all columns in the collection.
    /// </summary>
    public void Reset() {
      // Each reset goes through its property setter, so when a band is attached the usual change
      // notifications and cache invalidation happen. Header and width are left as they are, and
      // member columns are cleared only if the list already exists.
      this.ResetHidden();
      this.ResetCellAppearance();

      if (this.groupColumnsCollection != null)
        this.groupColumnsCollection.Clear();

      this.ResetHiddenWhenParentGroupCollapsed();
      this.ResetAllowGroupCollapsing();
      this.ResetExpanded();
      this.ResetRowLayoutGroupInfo();
    }

    protected override void OnDispose() {
            // Remove these event handlers so they don't keep this object alive.
            //
            if (this.header != null)
            {
                this.header.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.header.Dispose();
        this.header = null;
      }
            // The handler is detached before the reset, so the reset's own change notification no
            // longer reaches this group while it is being disposed.
            if (this.cellAppearanceHolder != null)
            {
                this.cellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.cellAppearanceHolder.Reset();
        this.cellAppearanceHolder = null;
      }



      base.OnDispose();
    }

    /// <summary>
    /// Returns the Band containing the group. 
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UltraGridBand Band { get { return this.band; } }

    /// <summary>
    /// Returns a string containing the group's description. 
    /// </summary>
    public override string ToString() {
      // Example: an unkeyed group at index 2 whose header is hidden gives "Group#2 [hidden]", and
      // a keyed group gives its key. Reading Header creates a header if none exists yet.
      StringBuilder sb = new StringBuilder();

      if (this.Key == null || this.Key.Length == 0) {
        if (this.band == null)
          sb.Append("Group");
        else {
          sb.Append("Group#");
          sb.Append(this.Index);
        }
      } else
        sb.Append(this.Key);

            //This is used in debugging to easily discern which groups are hidden.
            if (this.Header.Hidden)
                sb.Append(" [hidden]");

            return sb.ToString();
    }
    /// <summary>
    /// Hides/shows a column group along with its header
    /// </summary>
    /// <remarks>
    /// <p class="body">You can hide a column group by setting the <b>Hidden</b> property of the group to <b>true</b>. All columns in the column group will be hidden along with the column group.</p>
    /// <p class="body">When a column group is hidden via the <b>Hidden</b> property, all its child columns will be hidden because their effective <b>Hidden</b> value (which is reflected in their <see cref="UltraGridColumn.Hidden"/> property) will become <b>true</b>. When the group is unhidden, the children's <b>Hidden</b> property will be restored.</p>
    /// <p class="body">Note that changing the <b>Hidden</b> property of a group will also affect the <b>Hidden</b> property of the header for the column group.</p>
    /// <p class="body">Also, note that a group can be hidden if it does not contain any column headers</p>
    /// </remarks>
    public bool Hidden {
      get {
        return this.hidden;
      }

      set {
        // Assigning the current value is a no-op: no cache invalidation and no notification.
        if (this.hidden != value) {
          this.hidden = value;
          // Only when row layouts are in use do cached row layout positions depend on visibility,
          // so the band's row layout cache is dirtied only then and the next layout read rebuilds
          // without this group.
          if (this.Band != null && this.Band.UseRowLayoutResolved)
            this.Band.DirtyRowLayoutCachedInfo();
          //
          // changing the hidden property affects the fixed headers, since the 
          // fixed header area can ony contain visible headers. So here, if the 
          // hidden state changes, bump the verify version so the headers are verified again.
          //
          if(Band!=null)
            Band.BumpFixedHeadersVerifyVersion();

          this.NotifyPropChange(PropertyIds.Hidden, null);
        }
      }
    }

    /// <summary>
    /// Used by the property serialization code to determine if the property value should be serialized. 
    /// </summary>
    protected bool ShouldSerializeHidden() {
      // Only true is persisted because false is the default.
      return this.hidden;
    }

    /// <summary>
    /// Resets the <see cref="UltraGridGroup.Hidden"/> property to its default value of false.
    /// </summary>
    public void ResetHidden() {
      this.Hidden = false;
    }

    /// <summary>
    /// Returns whether the group is effectively hidden. A group is effectively hidden if the value of the <see cref="UltraGridGroup.Hidden"/> property is <b>true</b> or its parent group is collapsed and the group's <see cref="UltraGridGroup.HiddenWhenParentGroupCollapsed"/> property is <b>true</b>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool HiddenResolved {
      get {
        // Without a band the group always counts as hidden. In group layout, hiding cascades down:
        // a resolved-hidden ancestor hides this group, found by recursing up the ParentGroup
        // chain. A collapsed parent hides it only when HiddenWhenParentGroupCollapsed is set.
        // Example: parent visible but collapsed, Hidden false, HiddenWhenParentGroupCollapsed
        // false → the result is false. In other layouts only Hidden counts.
        if (this.band == null)
          return true;
        // Groupheader hidden resolution
        if (this.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout) {
          UltraGridGroup parentGroup = this.RowLayoutGroupInfo.ParentGroup;
          if (parentGroup != null) {
            if (parentGroup.HiddenResolved)
              return true;
            if (!this.Hidden && !parentGroup.Expanded)
              return this.HiddenWhenParentGroupCollapsed;
          }
        }
        // column resolution
        return this.Hidden;
      }
    }
    /// <summary>
    /// Returns the group's index within the <see cref="GroupsCollection"/>. 
    /// </summary>
    /// <remarks>
    /// <p class="body">You can also use the <b>IndexOf</b> method of the <see cref="GroupsCollection"/> to obtain the index of a group in the collection.</p>
    /// </remarks>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [MergableProperty(false)]
    public int Index { 
            get {

                // The cached index is trusted only if the band's Groups still hold this group at
                // that slot. An out-of-range slot throws and the exception is swallowed, so both
                // stale cases fall through to a linear IndexOf, which also refreshes the cache. A
                // band must be attached.
                try {
                    if (this == this.band.Groups[this.index])
                        return this.index;
                } catch (Exception) { }
                
                this.index = this.band.Groups.IndexOf(this);
                return this.index;
            } 
    }


    /// <summary>
    /// Provides access to the object that defines the group's header. 
    /// </summary>
    [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
    public GroupHeader Header {
      get {
        // The header is created on first read and subscribed so its changes reach
        // OnSubObjectPropChanged. Reading Header therefore always allocates one, which is why
        // ShouldSerializeHeader and ResetHeader test the field instead.
        if (this.header == null) {
          this.header = new GroupHeader(this);
          this.header.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }

        return this.header;
      }
    }

    /// <summary>
    /// Used by the property serialization code to determine if the property value should be serialized. 
    /// </summary>
    protected bool ShouldSerializeHeader() {
      return this.header != null && this.header.ShouldSerialize();
    }

    /// <summary>
    /// Resets the <see cref="UltraGridGroup.Header"/> property to its default value. 
    /// </summary>
    public void ResetHeader() {
      if (this.header != null)
        this.header.Reset();
    }


    /// <summary>
    /// Gets/sets the appearance for the group cell.
    /// </summary>
    /// <remarks>
    /// <p class="body">This appearance is applied to every cell in the group.</p>
    /// </remarks>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public AppearanceBase CellAppearance {
      get {
        // The holder is created on first read and re-pointed at the layout's shared Appearances
        // collection on every access. A holder created before the group had a band therefore picks
        // up that collection once it has one.
        if (this.cellAppearanceHolder == null) {
          this.cellAppearanceHolder = new AppearanceHolder();
          this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }

        if (this.Band != null && this.Band.Layout != null)
          this.cellAppearanceHolder.Collection = this.Band.Layout.Appearances;

        return this.cellAppearanceHolder.Appearance;
      }

      set {
        // The value is assigned when there is no holder, the holder has no appearance yet, or the
        // value differs. Assigning the same appearance object again changes nothing and raises no
        // notification.
        if (this.cellAppearanceHolder == null ||
            !this.cellAppearanceHolder.HasAppearance ||
             value != this.cellAppearanceHolder.Appearance) {
          if (this.cellAppearanceHolder == null) {
            this.cellAppearanceHolder = new AppearanceHolder();
            this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
          }

          if (this.Band != null && this.Band.Layout != null)
            this.cellAppearanceHolder.Collection = this.Band.Layout.Appearances;

          this.cellAppearanceHolder.Appearance = value;
          this.NotifyPropChange(PropertyIds.CellAppearance);
        }
      }
    }

    /// <summary>
    /// Used by the property serialization code to determine if the property value should be serialized. 
    /// </summary>
    protected bool ShouldSerializeCellAppearance() {
      // HasCellAppearance is checked first so that the test never allocates a holder.
      return this.HasCellAppearance && this.cellAppearanceHolder.ShouldSerialize();
    }

    /// <summary>
    /// Resets the appearance to its default values.
    /// </summary>
    public void ResetCellAppearance() {
      if (this.HasCellAppearance) {
        this.cellAppearanceHolder.Reset();
        this.NotifyPropChange(PropertyIds.CellAppearance);
      }
    }

    /// <summary>
    /// Returns true if the appearance object has been allocated.
    /// </summary>
    /// <remarks>
    /// <p class="body">An unallocated appearance object shares the property settings of its nearest allocated ancestor.</p>
    /// </remarks>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool HasCellAppearance {
      get {
        // Unlike CellAppearance, this allocates nothing, so serialization, reset and appearance
        // resolution can ask without creating an appearance as a side effect.
        return this.cellAppearanceHolder != null && this.cellAppearanceHolder.HasAppearance;
      }
    }


    /// <summary>
    /// Returns or sets the width of the group in pixels.
    /// </summary>
    /// <remarks>
    /// <p class ="body">When setting this property the width has to be in the valid range for the column group. If invalid width is tried to be set then property setter will set the group width to the nearest valid width for this column group.</p>
    /// </remarks>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public int Width {
      get {
        return this.GetWidth();
      }
      set {
        // The comparison is against the raw field, not the adjusted width. SetWidth clamps the
        // value, may raise cancelable position events and applies the result. The Width
        // notification below fires whenever the raw value differed, even if a handler cancelled or
        // clamping left the width unchanged.
        if (this.width != value) {
          this.SetWidth(value, false, true, true, true);
          this.NotifyPropChange(PropertyIds.Width, null);
        }
      }
    }


    /// <summary>
    /// Used by the property serialization code to determine if the property value should be serialized. 
    /// </summary>
    protected bool ShouldSerializeWidth() {
      // An unset width (0) is not persisted; after loading, GetWidth then falls back to the
      // measured header size.
      return this.width > 0;
    }

    /// <summary>
    /// Returns the size of the group along the appropriate axis based on whether the area is horizontal (rows) or vertical (cards). For rows, this is the maximum possible width of the group; for cards, it is the actual height of the group.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public int Extent {
      // In this class the extent is simply Width, regardless of view style.
      get {
        return this.Width;
      }
    }

    /// <summary>
    /// Retrieves the related group as indicated by the specified VisibleRelation enumerator.
    /// </summary>
    /// <remarks>
    /// <p class="body">For example, this method could be used to retrieve the last group in the display by passing the GetRelatedVisibleGroup(VisibleRelation.Last) enumerator constant.</p>.
    /// </remarks>
    public UltraGridGroup GetRelatedVisibleGroup (VisibleRelation relation) {
      // Works on the band's ordered group headers, so visible order means header order. First and
      // Last need only a non-empty list. Next and Previous return null when this group's header is
      // not in the list or is already at that end.
      if( this.band == null )
        return null;

      HeadersCollection orderedHeaders = this.band.OrderedGroupHeaders;

      if( orderedHeaders == null || orderedHeaders.Count <= 0 )
        return null;

      switch ( relation ) {
        case VisibleRelation.First:                    
          return orderedHeaders[ 0 ].Group;
        case VisibleRelation.Last:                    
          return orderedHeaders[ orderedHeaders.Count - 1 ].Group;
        case VisibleRelation.Next:                    
          if ( orderedHeaders.Contains( this.Header ) ) {
          int index = orderedHeaders.IndexOf( this.Header );
          if ( index >= 0 && index < orderedHeaders.Count - 1 )
            return orderedHeaders[ index + 1 ].Group;
          }
          break;
        case VisibleRelation.Previous:
          if ( orderedHeaders.Contains( this.Header ) ) {
            int index = orderedHeaders.IndexOf( this.Header );
            if ( index > 0 )
              return orderedHeaders[ index - 1 ].Group;
          }
      break;
      }

      return null;
    }
    
    /// <summary>
    /// The setter goes through SetFirstItem, which also recomputes the FirstItem and
    /// FirstItemInLevel flags of the member columns.
    /// </summary>
    internal bool FirstItem { 
      get {
        return this.firstItem;
      }

      set {
        this.SetFirstItem(value);
      }
    }

    /// <summary>
    /// The setter goes through SetLastItem, which recomputes the LastItem and LastItemInLevel flags
    /// of the member columns from the end.
    /// </summary>
    internal bool LastItem { 
      get {
        return this.lastItem;
      }

      set {
        this.SetLastItem(value);
      }
    }
    internal bool HasBeforePosChanged {
      get {
        return this.hasBeforePosChanged;
      }
      set {
        this.hasBeforePosChanged = value;
      }

    }
    /// <summary>
    /// Dispatches on which sub-object raised the change. Each branch re-raises it under this
    /// group's own property id, nesting the original change, so listeners above see one path.
    /// Changes from any other source are ignored.
    /// </summary>
    protected override void OnSubObjectPropChanged(PropChangeInfo propChange) {

      if (propChange.Source == this.Header) {
        // A header appearance change can alter the caption font, so the band's cached header font
        // heights are cleared before the change is passed on.
        if (null != propChange.FindPropId(PropertyIds.CellAppearance))
            this.Band.ClearCachedHeaderFontHeights();

        this.NotifyPropChange( PropertyIds.Header, propChange );
        return;
      }

      // The Columns notification is raised for every column change. Only Hidden, IsGroupByColumn,
      // Level, VisiblePosition, Width or Caption changes then dirty the layout's column lists and
      // metrics. Hidden, group-by, width and caption changes also flag the group width for
      // readjustment; level and position changes only reorder.
      if ( propChange.Source == this.groupColumnsCollection ) {
        
        this.NotifyPropChange( PropertyIds.Columns, propChange );

        if (propChange.FindPropId(PropertyIds.Hidden) != null) {
            this.groupWidthNeedsAdjusting = true;
            this.OnColumnsChanged();
          return;
        }

        if ( propChange.FindPropId( PropertyIds.IsGroupByColumn ) != null ) {
          this.groupWidthNeedsAdjusting = true;
          this.OnColumnsChanged();
          return;
        }

        if (propChange.FindPropId(PropertyIds.Level) != null) {
            this.OnColumnsChanged();
          return;
        }

        if (propChange.FindPropId(PropertyIds.VisiblePosition) != null) {
            this.OnColumnsChanged();
          return;
        }

        if (propChange.FindPropId(PropertyIds.Width) != null ||
            null != propChange.FindPropId(PropertyIds.Caption)) {
          this.groupWidthNeedsAdjusting = true;
          this.OnColumnsChanged();
          return;
        }

        return;
      }

      if ( this.HasCellAppearance && propChange.Source == this.cellAppearanceHolder.RootAppearance ) {
        // When the Appearance of a Group is changed, clear the line height cache of the columns
        // in the group.
        // 
        this.Band.ClearCachedHeaderFontHeights();

        // Each member column's font cache is cleared as well, so its cells are measured again with
        // the new group appearance.
        if (this.groupColumnsCollection != null)
        {
          for (int i = 0; i < this.groupColumnsCollection.Count; i++)
          {
            this.groupColumnsCollection[i].ClearFontCache();
          }
        }

        // The cellAppearance is  part of each column's Header/Cell
        this.NotifyPropChange( PropertyIds.CellAppearance, propChange );
        return;
      }

      // HasRowLayoutGroupInfo is tested first so a notification can never cause lazy creation of
      // the layout info.
      if ( this.HasRowLayoutGroupInfo && propChange.Source == this.RowLayoutGroupInfo ) {
                //
                // Clear the cached column and group locations.
                //
                if (this.Band != null)
                    this.Band.DirtyRowLayoutCachedInfo();

        this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo, propChange );
                return;
      }

    }

    /// <summary>
    /// Requires a band with a layout. It marks synchronized column lists and column scroll region
    /// metrics dirty, so column positions are recomputed on their next use.
    /// </summary>
    internal void OnColumnsChanged() {
        this.band.Layout.SynchronizedColListsDirty = true;
        this.band.Layout.GetColScrollRegions(false).DirtyMetrics();
    }

    /// <summary>
    /// Merges this group's settings into appData for properties that are still unresolved. Header
    /// requests use the header's appearance and all others use the cell appearance, in both cases
    /// only when the resolution order allows control-level settings. Headers then fall through to
    /// the band and to system control colors. Cells reach the band only in cell-only contexts;
    /// every other object type stops here.
    /// </summary>
    internal void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context ) {


      if ( context.ObjectType == typeof( HeaderBase ) ) {
        if ( this.Header != null && this.Header.HasAppearance && context.ResolutionOrder.UseControlInfo )
          this.Header.Appearance.MergeData( ref appData, ref context.UnresolvedProps );
      } else {

        if ( this.HasCellAppearance && context.ResolutionOrder.UseControlInfo)
          this.cellAppearanceHolder.Appearance.MergeData( ref appData, ref context.UnresolvedProps );
      }

      // Once every property is resolved, the band and default colors are not consulted.
      if ( context.UnresolvedProps == 0 )
        return;

      if ( context.ObjectType == typeof( HeaderBase ) )
      {
        this.Band.ResolveAppearance( ref appData, ref context );

        // set the default colors for the various header styles

        this.Band.Layout.ResolveColors( ref appData,  ref context, 
                              SystemColors.Control, 
                              SystemColors.WindowFrame, SystemColors.WindowText, false );
        
        return;
      }

      if ( context.ObjectType == typeof(UltraGridCell) &&
            context.UnresolvedProps != 0 && context.IsCellOnly )
      {
          this.Band.ResolveAppearance( ref appData, ref context );
      }
    }

    /// <summary>
    /// Returns the index of the group within the group collection object. 
    /// </summary>
    public int GetIndex() {
      // Unlike Index, this uses the collection captured by the band-based and copy constructors.
      // Groups made by the public or deserialization constructors never capture one and always get
      // -1.
      if ( this.groupsCollection == null )
        return -1;

      return this.groupsCollection.IndexOf( this );
    }

    /// <summary>
    /// Matching is by key alone, ignoring case under the current culture, so two groups with null
    /// keys also match. The comment above describes a band and column check that this method does
    /// not do.
    /// </summary>
    internal bool CanInitializeFrom(UltraGridGroup source) {
      // Checks to make sure source band is the same as the
      // destination band. The object child heirarchy does not have to the same, but
      // the band index parent heirarchy and column indices must
      // be the same.

      if (string.Compare(this.Key, source.Key, true, CultureInfo.CurrentCulture) == 0)
        return true;

      return false;
    }
    
    internal Activation ActivationResolved {
      get {
      // Header is created on demand, so in practice the Enabled check decides. Groups are never
      // editable: they are either activatable or disabled.
      if (this.Header == null)
        return Activation.Disabled;

        if (this.Header.Enabled == false)
          return Activation.Disabled;

        //Column groups are really read-only. All the interactivity of column groups
        // is with the Header.
        return Activation.ActivateOnly;

      }
    }
    /// <summary>
    /// Gets the column at the specified position in the column group.
    /// </summary>
    /// <param name="position">A number specifying the position of the column in the column group. This value is zero-based.</param>
    public UltraGridColumn GetColumn(short position) {
      // Returns null when no column list exists; an out-of-range position is left to the
      // collection's indexer.
      if ( this.groupColumnsCollection == null )
        return null;

      return this.groupColumnsCollection[position];
    }


    // Moves the given column to the given position within this group.
    internal void SetColumnPosition( UltraGridColumn column, short position ) {
      // The column must belong to this band and to this group, otherwise an ArgumentException is
      // thrown. It is removed first and then inserted, so position refers to the list after
      // removal: moving A to 2 in [A,B,C] gives [B,C,A]. The removal also flags the group width
      // for readjustment.
      if (column.Band != this.band)
        throw new System.ArgumentException(Shared.SR.GetString("LE_System.ArgumentException_134"));

      UltraGridGroup columnGroup = column.Group;

      if ( this != columnGroup )
        throw new System.ArgumentException(Shared.SR.GetString("LE_System.ArgumentException_135"));

      columnGroup.RemoveColumn( column );
      this.groupColumnsCollection.InternalInsert( position, column );
    }

    /// <summary>
    /// Gets the numeric index of the column within the column group.
    /// </summary>
    public int GetIndex(UltraGridColumn column) {

      // Returns -1 when there is no column list or the column is not a member.
      int pos = -1;

      if ( this.groupColumnsCollection != null )
        pos = (short)this.groupColumnsCollection.IndexOf( column );

      return pos;
    }

    /// <summary>
    /// Removes the specified column from the group.
    /// </summary>
    public void RemoveColumn(UltraGridColumn column) {
      // Throws for a column of another band or of another group, and ignores a column that has no
      // group. Removal flags the group width so the next Width read readjusts it.
      if (column.Band != this.band)
        throw new System.ArgumentException(Shared.SR.GetString("LE_System.ArgumentException_136"));

      UltraGridGroup columnGroup = column.Group;

      if (null == columnGroup)
        return;

      if (this != columnGroup)
        throw new System.ArgumentException(Shared.SR.GetString("LE_System.ArgumentException_137"));

      this.groupColumnsCollection.Remove(column);
      this.groupWidthNeedsAdjusting = true;
    }

    /// <summary>
    /// Creates the list once and subscribes to its change notifications, which feed the Columns
    /// branch of OnSubObjectPropChanged.
    /// </summary>
    internal void AllocateGroupColumnsCollection(){
      if ( this.groupColumnsCollection == null ) {
        this.groupColumnsCollection = new GroupColumnsCollection( this );

      if (this.groupColumnsCollection != null)
          ((SubObjectBase)this.groupColumnsCollection).SubObjectPropChanged += this.SubObjectPropChangeHandler;
      }
    }


    /// <summary>
    /// Provides access to the group's column collection. 
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public GroupColumnsCollection Columns {
      get {
        // Allocated on first read. When the band's column set has changed since the last read,
        // members no longer in the band's Columns are removed; i-- keeps the loop on the slot that
        // shifted down after RemoveAt. The version is stored afterwards, so the scan runs once per
        // band change.
        if (this.groupColumnsCollection == null)
          this.AllocateGroupColumnsCollection();
        else if (this.Band != null && this.Band.ColumnsVersion != this.orderedColumnsVersion) {
          for (int i = 0; i < this.groupColumnsCollection.Count; i++) {
            if (false == this.Band.Columns.Contains(this.groupColumnsCollection[i])) {
              this.groupColumnsCollection.RemoveAt(i);
              i--;
            }
          }

          this.orderedColumnsVersion = this.Band.ColumnsVersion;
        }
        
        return this.groupColumnsCollection;
      }
    }
    [Browsable(false)]
    internal bool AllowSizing {
      get {
        // Sizing needs an enabled header, at least one member column and a non-empty width range.
        // Equal minimum and maximum, including 0 and 0, disallow it.
        if ( !this.Header.Enabled )
          return false;

        if ( this.groupColumnsCollection == null || this.groupColumnsCollection.Count < 1 )
          return false;

        int minWidth = 0, maxWidth = 0;
        this.GetResizeRange( ref minWidth, ref maxWidth );

        return ( minWidth == maxWidth ? false : true );
      }
    }


    /// <summary>
    /// Returns the minimum and maximum width a column group is allowed to be resized to.
    /// </summary>
    public void GetResizeRange( ref int minWidth, ref int maxWidth ) {
      // Both values are zeroed before the query, so with no column list the range stays 0..0 and
      // AllowSizing reports false.
      minWidth = 0; maxWidth = 0;

      this.GetGroupWidthRange( true, true, ref minWidth, ref maxWidth );
    }


    internal void GetColumnWidthRange( bool byMouse, bool adjustGroupWidthAlso, 
      UltraGridColumn column, ref int minWidth, ref int maxWidth ) {

      if ( this.groupColumnsCollection != null ) {
          this.groupColumnsCollection.GetColumnWidthRange(byMouse, adjustGroupWidthAlso, column,
                                                        ref minWidth, ref  maxWidth);
      }
    }


    /// <summary>
    /// Delegates to the column list and discards its third output. Without a list, minWidth and
    /// maxWidth keep whatever the caller passed in.
    /// </summary>
    private void GetGroupWidthRange ( bool byMouse, bool groupResize, ref int minWidth, ref int maxWidth ) {

      if ( this.groupColumnsCollection != null ) {
        int extentCanBeInCrolls = 0;

        this.groupColumnsCollection.GetGroupWidthRange ( byMouse, groupResize, ref minWidth, ref maxWidth, 
          ref extentCanBeInCrolls );
      }
    }


    private void AdjustGroupWidth(bool byMouse, bool groupResize, bool duringDrag) {

      if ( this.groupColumnsCollection != null ) {
        this.groupColumnsCollection.AdjustGroupWidth( byMouse,  groupResize, duringDrag);
      }
    }


    internal bool ProportionalResizeResolved { 
      get {
        // An explicit header override wins. Otherwise this applies only under auto-fit: true if
        // any visible member column resizes proportionally, false if some visible column elsewhere
        // in the band does, and true when no visible column in the band resizes proportionally.
        // Without auto-fit it is false.
        if ( null != this.header  &&
          DefaultableBoolean.Default != this.header.proportionalResizeOverride )
          return DefaultableBoolean.True == this.header.proportionalResizeOverride;

        // AutoFitColumns is resolved off the group's columns because
        // the individual column's AutoFit can override.
        if ( this.Band.Layout.AutoFitAllColumns ) 
        {
           foreach( UltraGridColumn column in this.ColumnsResolved ) {
              if ( false == column.HiddenResolved && column.ProportionalResize )
                    return true;
           }

           if ( null != this.Band )
              for( int i = 0; i < this.Band.Columns.Count; i++ ) 
              {
                 UltraGridColumn column = this.Band.Columns[i];
                 if ( false == column.HiddenResolved && column.ProportionalResize )
                        return false;
              }

           return true;
        }
        
        return false;
      }
    }

    internal void AdjustAllColumnWidths(bool byMouse, bool groupResize, bool duringDrag, bool fireGroupResizeEvent, bool columnAdded, UltraGridColumn column) {        
      if ( this.groupColumnsCollection != null ) {
        this.groupColumnsCollection.AdjustAllColumnWidths(byMouse, groupResize, duringDrag, fireGroupResizeEvent, columnAdded, column);
      }
    }


    /// <summary>
    /// Maps a point inside the group to the member column under it. The row height is split evenly
    /// among levels: with height 40 and 2 levels each level is 20, so offsetY 25 gives level min(1,
    /// 25/20) = 1. Offsets are clamped into the group first, and offsetY to at least 1.
    /// </summary>
    internal UltraGridColumn GetColumnAtOffset(UltraGridRow row, int offsetX, int offsetY, 
      bool daggingRight, bool daggingDown) {
      if ( this.groupColumnsCollection == null || this.groupColumnsCollection.Count < 1 )
        return null;

      short levelValue = 0;

      short levelCount = (short)this.band.LevelCount;

      int rowHeight = ( null != row ) ? row.BaseHeight : this.band.RowHeightResolved;

      int heightOfColumn = rowHeight / levelCount;

      offsetX = System.Math.Max( offsetX, 0 );
      offsetX = System.Math.Min( offsetX, this.GetActualWidth( false ) );

      offsetY = System.Math.Max( offsetY, 1 );
      offsetY = System.Math.Min( offsetY, rowHeight );

      // figure out which level the offset is in
      if ( levelCount > 0 && ( offsetY > heightOfColumn ) )
        levelValue = (short)System.Math.Min( levelCount - 1, offsetY / heightOfColumn );

      // find the column that contains the offset
      //
      UltraGridColumn column,
        lastColumn = null,
        firstVisibleColumn = null;

      for ( int i = 0; i < this.groupColumnsCollection.Count; i++ ) {
        
        column = this.groupColumnsCollection[i];

        // Hidden columns are skipped. A match needs the computed level and an origin..origin+width
        // range that includes offsetX, with both bounds inclusive, so a shared edge goes to the
        // earlier column.
        if ( column.HiddenResolved )
          continue;
        
        if ( firstVisibleColumn == null )
          firstVisibleColumn = column;

        lastColumn = column;

        if ( column.Level == levelValue && 
            ( ( column.RelativeOrigin <= offsetX ) &&
                ( ( column.RelativeOrigin + column.OverallWidth ) >= offsetX ) ) ) 
          return column;

      }
      
      // When nothing matches, dragging right snaps to the last visible column; every other case
      // gets null.
      if ( daggingRight )
        return lastColumn;

      return null;

    }


    /// <summary>
    /// A positive drag width takes priority unless the caller asks for the settled width.
    /// </summary>
    internal int GetActualWidth( bool ignoreDraggingWidth ) {

      if ( this.widthDuringDrag > 0 && false == ignoreDraggingWidth )
        return this.widthDuringDrag;

      return this.width;
    }


    private void SetWidthEx(int newWidth) {
      this.SetWidth(newWidth, true, true, true, true);
    }

    /// <summary>
    /// Pending width adjustments are applied first. With an unset width (0) and a band, the
    /// preferred header width is returned without being stored, so it is recomputed on each read
    /// and ShouldSerializeWidth stays false.
    /// </summary>
    private int GetWidth() {

      if (this.groupWidthNeedsAdjusting)
        this.AdjustGroupWidth(false, false, false);

      if (this.width == 0) {
        if (this.band != null) {
          Size size = this.CalculatePreferredGroupHeaderSize();
          return size.Width;
        }
      }

      return this.width;
    }

    /// <summary>
    /// Clamps newWidth to the range the column list reports. Example: with range 50..200, 30
    /// becomes 50 and 250 becomes 200. With max not above min, only the minimum applies, so 250
    /// stays 250.
    /// </summary>
    internal void SetWidth(int newWidth, 
                               bool byMouse, 
                               bool fireEvents,
                               bool fAdjustAllColsInGroup,
                               bool fNotify) {
      int minWidth   = 0,
          maxWidth   = 0;

      this.GetGroupWidthRange( byMouse, true, ref minWidth, ref maxWidth );                  

      // clamp to the minimum; the maximum applies only when the range is not empty
      newWidth = Math.Max(newWidth, minWidth);

      if (maxWidth > minWidth)
        newWidth = Math.Min(newWidth, maxWidth);

      // Any drag width is cleared even when the width ends up unchanged.
      this.widthDuringDrag = 0;

      // An unchanged width raises no events or notifications.
      if (newWidth == this.width)  
        return;

      UltraGridBase grid = this.band.Layout.Grid;

      // With events requested and a grid attached, the proposed width is put on a clone and
      // exposed in BeforeGroupPosChanged. The clone's width after the event, which a handler may
      // have edited, is what gets applied.
      if(fireEvents && grid!=null){
        GroupsCollection movedGroups = new GroupsCollection(this.band);
        UltraGridGroup clonedGroup = null;


        // ------------------------------------------------------------------------------
        // Use the Clone function to make a clone of the group, and then 
        // apply the new width to the clone.
        // Test if the resize is allowed with the objects.
        // ------------------------------------------------------------------------------
        clonedGroup = this.Clone(byMouse);
        clonedGroup.cloneData.width = newWidth;
        movedGroups.AddClonedGroup(clonedGroup.Key);

        this.hasBeforePosChanged = true;
        BeforeGroupPosChangedEventArgs e1 = new BeforeGroupPosChangedEventArgs(PosChanged.Sized,
                                DragStrategy.ToGroupHeaderArray(movedGroups.All),
                                PosChangedType.Sized);
        grid.FireBeforeGroupPosChanged(e1);

        this.hasBeforePosChanged = false;
        if (e1.Cancel) {
          clonedGroup.Dispose();
          return;
        }

        // Only update this group's width after we see if the before size 
        // event is canceled.
        this.width = clonedGroup.cloneData.width;

        // Used primarily by the resizing code.
        if (fAdjustAllColsInGroup)
          this.AdjustAllColumnWidths(true, true, false, false, false, null);

        // Notify property change before calling the Post Sized event.
        if (fNotify)
          this.NotifyPropChange(PropertyIds.Width, null);

        // The after-event lists the real group rather than the clone, because the change has now
        // been applied.
        movedGroups.ClearClonedGroups();
        movedGroups.AddClonedGroup(this.Key);
        AfterGroupPosChangedEventArgs e2 = new AfterGroupPosChangedEventArgs(PosChanged.Sized,
                            DragStrategy.ToGroupHeaderArray(new UltraGridGroup[] { this }),
                            PosChangedType.Sized);
        grid.FireAfterGroupPosChanged(e2);

        // The clone exists only for the duration of the before/after exchange and is disposed
        // afterwards.
        clonedGroup.Dispose();

        movedGroups.ClearClonedGroups();
      } else {

        // Without events or without a grid, the clamped width is assigned directly.
        this.width = newWidth;

        // Used primarily by the resizing code.
        if (fAdjustAllColsInGroup)
          this.AdjustAllColumnWidths(true, true, false, false, false, null);

        if (fNotify)
          this.NotifyPropChange(PropertyIds.Width, null);
      }
    }
    
    /// <summary>
    /// Passing 0 ends a drag: the group's drag width and every member column's drag width are
    /// cleared, so actual widths fall back to the settled values.
    /// </summary>
    internal void SetWidthDuringDrag(int newWidth) {

      this.widthDuringDrag = newWidth;

      if ( this.widthDuringDrag == 0 && this.groupColumnsCollection != null ) {
      
        for ( int i = 0; i < this.groupColumnsCollection.Count; i++ )
          this.groupColumnsCollection[i].SetWidthDuringDrag(0);
      }
    }

    internal UltraGridGroup Clone(bool byMouse) {
      // Returns null if the copy has no clone data or lost the column list the source has; Swap
      // tests for null.
      UltraGridGroup group = new UltraGridGroup(this, byMouse);
        
      if (group == null)
        return null;

      // if initialized, clone must be initialized.
      if (group.cloneData == null || 
          this.groupColumnsCollection != null && group.groupColumnsCollection == null ) {

        group = null;
        return null;
      }


      return group;
    }

    /// <summary>
    /// Returns the group the clone was made from, or null on a non-clone.
    /// </summary>
    internal UltraGridGroup GetClonedFromGroup() {
      if (this.cloneData == null) {
        return null;
      }
      return this.cloneData.clonedFromGroup;
    }

    internal UltraGridBase Grid {
      get {
        return this.band.Layout.Grid;
      }
    }

    /// <summary>
    /// Group dragging counts as on for every AllowGroupMoving value except NotAllowed.
    /// </summary>
    private bool IsDragAuto() {
      return (this.band.AllowGroupMovingResolved != AllowGroupMoving.NotAllowed);
    }

    /// <summary>
    /// Outside group layout, this walks the member columns in order and restarts at every level
    /// change. It marks the first column with positive OverallWidth on each level run as
    /// FirstItemInLevel. When val is true that column also gets FirstItem; otherwise every
    /// FirstItem is cleared. Example: levels [0,0,1] with widths [0,80,60] → indexes 1 and 2 are
    /// first on their levels. Hidden columns are forced off.
    /// </summary>
    private void SetFirstItem(bool val) {
      // In Row layout mode there are smaller width group headers that may be first in
      // a certain row, so don't execute the breaking logic.
      //
      this.firstItem = val;

      if (this.groupColumnsCollection != null && this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout) {
        bool firstInLevel = true, actuallyFirstItem = true;
        int width;
        short currentLevel = -1;

        for (int i = 0; i < this.groupColumnsCollection.Count; i++) {

          if (this.groupColumnsCollection[i].Hidden) {
            this.groupColumnsCollection[i].FirstItem = false;
            continue;
          }
          short Level = (short)this.groupColumnsCollection[i].Level;

          if (Level != currentLevel) {
            actuallyFirstItem = true;
            firstInLevel = true;
            currentLevel = Level;
          }

          if (firstInLevel) {
            width = this.groupColumnsCollection[i].OverallWidth;
            if (width > 0) {
              this.groupColumnsCollection[i].FirstItemInLevel = true;
              firstInLevel = false;
            } else {
              this.groupColumnsCollection[i].FirstItemInLevel = false;
            }
          } else {
            this.groupColumnsCollection[i].FirstItemInLevel = false;
          }

          if (val && actuallyFirstItem) {
            width = this.groupColumnsCollection[i].OverallWidth;
            if (width > 0) {
              this.groupColumnsCollection[i].FirstItem = true;
              actuallyFirstItem = false;
            } else {
              this.groupColumnsCollection[i].FirstItem = false;
            }
          } else {
            this.groupColumnsCollection[i].FirstItem = false;
          }

        }
      }
    }

    /// <summary>
    /// Mirror of SetFirstItem that walks from the end, so each level run marks its last column with
    /// positive width as LastItemInLevel, and as LastItem when val is true. Unlike SetFirstItem,
    /// hidden columns are not skipped here.
    /// </summary>
    private void SetLastItem(bool val) {
      
      // In Row layout mode there are smaller width group headers that may be last in
      // a certain row, so don't execute the breaking logic.      
      //
      this.lastItem = val;
      
      if (this.groupColumnsCollection != null && this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout) {
        bool lastInLevel = true, actuallyLastItem = true;
        int width = 0;
        short currentLevel = -1;

        for (int i = this.groupColumnsCollection.Count - 1; i >= 0; i--) {
          short Level = (short)this.groupColumnsCollection[i].Level;
          
          if (Level != currentLevel) {
            lastInLevel = true;
            actuallyLastItem = true;
            currentLevel = Level;
          }
          
          if (lastInLevel) {
            width = this.groupColumnsCollection[i].OverallWidth;
            
            if (width > 0) {
              this.groupColumnsCollection[i].LastItemInLevel = true;
              lastInLevel = false;
            }
            else {
              this.groupColumnsCollection[i].LastItemInLevel = false;
            }
          }
          else {
            this.groupColumnsCollection[i].LastItemInLevel = false;
          }

          if (val && actuallyLastItem) {
            if (width > 0) {
              this.groupColumnsCollection[i].LastItem = true;
              actuallyLastItem = false;
            }
            else {
              this.groupColumnsCollection[i].LastItem = false;
            }
          }
          else {
            this.groupColumnsCollection[i].LastItem = false;
          }
        }

      }
    }

    /// <summary>
    /// Outside group layout, this lays member columns out left to right within each level. The
    /// origin restarts at 0 when the level changes and grows by each column's actual width, plus
    /// the band's row selector extent after a column flagged FirstItem. Example: widths 100 and 80
    /// on level 0, the first flagged FirstItem, extent 20 → origins 0 and 120.
    /// </summary>
    internal void ReCalculateColumnOrigins() {
      
      // Calculate origins based on rects of the columns. Group header rects will now
      // depend on the column rects since the group headers are fixed to the columns below.
      //
      // ------------------------------------------------------------------------
      if ( null != this.band && this.band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
        return;

      if (this.groupColumnsCollection == null)
        return;

      short levelValue = -1;

      int newOrigin = 0;
      for (int i = 0; i < this.groupColumnsCollection.Count; i++) {
        if (null != this.groupColumnsCollection[i]) {
          short currLevelValue = (short)this.groupColumnsCollection[i].Level;
          if (currLevelValue != levelValue) {
            newOrigin = 0;

            levelValue = currLevelValue;
          }

          this.groupColumnsCollection[i].Header.SetOrigin(newOrigin);
          newOrigin += this.groupColumnsCollection[i].GetActualWidth(false);

          if (this.groupColumnsCollection[i].FirstItem)
            newOrigin += this.groupColumnsCollection[i].Band.RowSelectorExtent;
        }
      }
      // ------------------------------------------------------------------------
    }

    /// <summary>
    /// Swapping counts as allowed for every band setting except NotAllowed.
    /// </summary>
    [Browsable(false)]
    internal bool AllowSwapping { 
      get {
        AllowGroupSwapping allow = this.Band.AllowGroupSwappingResolved;
        return ( allow != AllowGroupSwapping.NotAllowed );
      }
    }

    /// <summary>
    /// The header starts at 0,0 with the group's overall width, which includes the row selector
    /// extent when it is first, and the group header height. A metrics cache, when given, supplies
    /// the height instead of the band.
    /// </summary>
    internal void CalculateHeaderRect(ref Rectangle headerRect, ref Rectangle fixedHeaderRect, BandHeadersUIElement.BandHeaderMetricsCache bandHeaderMetricsCache = null) {
      headerRect.Location = new Point(0,0);
      headerRect.Width = this.OverallWidth;
      int headerHeight = bandHeaderMetricsCache != null ? bandHeaderMetricsCache.GroupHeaderHeight : this.band.GroupHeaderHeight;
      headerRect.Height = headerHeight;

      this.AlignHeaderInFixedHeaderArea(ref headerRect, ref fixedHeaderRect, bandHeaderMetricsCache);
    }

    /// <summary>
    /// Rebuilds the member list from a drop operation's ordered headers. The old list is cloned,
    /// then cleared. Columns dropped in from other groups are detached and appended, and columns
    /// already here are reinserted at the running count in drop order; each takes its level from
    /// the drop's position info. Members absent from the drop list are not added back. Returns
    /// false without a list or drop data.
    /// </summary>
    internal bool SetOrderedCols(OrderedDropColumns orderedDropCols) {
      if (this.groupColumnsCollection == null)
        return false;

      if (orderedDropCols == null)
        return false;

      GroupColumnsCollection origGroupColumnsCollection = this.groupColumnsCollection.Clone();

      if (origGroupColumnsCollection != null) {
        this.groupColumnsCollection.Clear();

        int j;
        int cnt = 0;
        List<HeaderBase> orderedHeaders = orderedDropCols.GetHeaderList();

        if (orderedHeaders == null)
          return false;

        for (int i = 0; i < orderedHeaders.Count; i++) {

          HeaderBase tmp = orderedHeaders[i];
          ColumnHeader colHeader = tmp as ColumnHeader;

          if (colHeader != null) {
            PositionInfo posInfo = new PositionInfo();
            posInfo = orderedDropCols.GetPositionInfo(colHeader);

            UltraGridColumn col = colHeader.Column;

            // The column is detached from its previous group before being added here, so it is
            // never listed in two groups.
            if (colHeader.Group != this) {
              col.Group = null;

              // Set the level.
              //
              col.InternalSetLevel(posInfo.Level, false);
              groupColumnsCollection.InternalAdd(col);
              col.InternalSetGroup(this);
              cnt++;
            } else {
              for (j = 0; j < origGroupColumnsCollection.Count; j++) {
                if (col == origGroupColumnsCollection[j]) {
                  // Set the level.
                  //
                  col.InternalSetLevel(posInfo.Level, false);

                  groupColumnsCollection.InternalInsert(cnt, col);
                  cnt++;
                  break;
                }
              }
            }
          }
        }

        if (orderedHeaders != null) {
          orderedHeaders.Clear();
          orderedHeaders = null;
        }

        // The width is flagged for readjustment, and each member raises a VisiblePosition change
        // so listeners reposition it.
        this.groupWidthNeedsAdjusting = true;

        for (int i = 0; i < this.groupColumnsCollection.Count; i++) {
          this.groupColumnsCollection[i].NotifyPropChange(PropertyIds.VisiblePosition);
        }
      }
      return true;
    }
    /// <summary>
    /// Swaps the group's position with that of another specified group.
    /// </summary>
    public void Swap(UltraGridGroup swapGroup) {

      // A full grid control is required, not some other grid type, and both groups must belong to
      // the same band; otherwise an exception is thrown.
      UltraGrid Grid = this.Band.Layout.Grid as UltraGrid;

      if (Grid == null)
        throw new System.NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_138"));

      if (this.band != swapGroup.band)
        throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_139"));

      if (swapGroup != null) {
        // ------------------------------------------------------------------------------
        // Use the Clone function to make clones of both groups, and then 
        // swap the positions in the clones.
        // Test if the swap is allowed with the objects.
        // ------------------------------------------------------------------------------

        UltraGridGroup[] movedGroups = new UltraGridGroup[2];

        // Clones carry the swapped state into BeforeGroupPosChanged, so handlers see the result
        // before the real groups change.
        UltraGridGroup clonedGroupA = (UltraGridGroup)this.Clone(false);
        UltraGridGroup clonedGroupB = (UltraGridGroup)swapGroup.Clone(false);

        if (clonedGroupA == null || clonedGroupB == null)
          return;

        if (clonedGroupA.cloneData == null || clonedGroupB.cloneData == null)
          return;

        int visPosA = this.Header.VisiblePosition;
        int visPosB = swapGroup.Header.VisiblePosition;

        bool headersMovedBetweenAreas = false;
        ColScrollRegion colScrollRegion = (this.Band != null && this.Band.Layout != null) ? this.Band.Layout.ActiveColScrollRegion : null;
        bool aFixed = false;
        bool bFixed = false;

        // When fixed headers apply and exactly one of the two is fixed, the swap also moves each
        // header into the other's area. The clones get the flipped fixed states.
        if (colScrollRegion != null && this.Band.AreFixedHeadersAllowed(colScrollRegion)) {
          aFixed = this.Header.FixedResolved;
          bFixed = swapGroup.Header.FixedResolved;

          if (aFixed != bFixed) {
            clonedGroupA.Header.InternalSetFixed(bFixed);
            clonedGroupB.Header.InternalSetFixed(aFixed);

            headersMovedBetweenAreas = true;
          }
        }

        // Each clone takes the other group's visible position.
        clonedGroupA.cloneData.visiblePosition = visPosB;
        clonedGroupB.cloneData.visiblePosition = visPosA;
        movedGroups[0] = clonedGroupA;
        movedGroups[1] = clonedGroupB;

        //------------------------------------------------------------------------------
        // Swaps of column groups toggle the position of the column groups within the row-layout and
        // swap the column group cell areas.

        if (this.Band.UseRowLayoutResolved) {
          // Clone A takes B's layout info and clone B takes A's, but each then gets back its own
          // group's label span, so only the placement moves.
          clonedGroupA.RowLayoutGroupInfo.InitializeFrom(clonedGroupB.RowLayoutGroupInfo);
          clonedGroupB.RowLayoutGroupInfo.InitializeFrom(this.RowLayoutGroupInfo);

          clonedGroupA.RowLayoutGroupInfo.LabelSpan = this.RowLayoutGroupInfo.LabelSpan;
          clonedGroupB.RowLayoutGroupInfo.LabelSpan = swapGroup.RowLayoutGroupInfo.LabelSpan;
        }

        //----------------------------------------------------------------------------------------------------------


        this.hasBeforePosChanged = true;
        // Both groups are flagged while the before-event runs.
        swapGroup.HasBeforePosChanged = true;
        BeforeGroupPosChangedEventArgs e1 = new BeforeGroupPosChangedEventArgs(PosChanged.Swapped,
                                DragStrategy.ToGroupHeaderArray(movedGroups),
                                PosChangedType.Swapped);
        Grid.FireBeforeGroupPosChanged(e1);

        this.hasBeforePosChanged = false;
        swapGroup.HasBeforePosChanged = false;
        if (e1.Cancel)
          return;


        //------------------------------------------------------------------------------
        // If the before-event was not cancelled, then now update this group's RowLayoutGroupInfo with the contents
        // of our cloned group (which is based on the SwapGroup). This should take place before the
        // call to DirtyRowLayoutCachedInfo
        if (this.Band.UseRowLayoutResolved) {
          this.RowLayoutGroupInfo.InitializeFrom(clonedGroupA.RowLayoutGroupInfo);
          swapGroup.RowLayoutGroupInfo.InitializeFrom(clonedGroupB.RowLayoutGroupInfo);
        }

        //----------------------------------------------------------------------------------------------------------

        if (headersMovedBetweenAreas) {
          this.Header.InternalSetFixed(bFixed);
          swapGroup.Header.InternalSetFixed(aFixed);

          this.Header.InternalSetVisiblePosValue(visPosB);
          swapGroup.Header.InternalSetVisiblePosValue(visPosA);

          this.Band.BumpFixedHeadersVerifyVersion(true);

          swapGroup.Header.NotifyFixedChanged();
          this.Header.NotifyFixedChanged();
        } else {
          this.Band.OrderedGroupHeaders.Swap(this.Header, swapGroup.Header);
        }

        // Mark everything as dirty from the colscroll region down.
        //
        this.Band.Layout.SynchronizedColListsDirty = true;
        this.Band.Layout.DirtyGridElement(false);
        if(this.Band.Layout.GetColScrollRegions(false) != null)
            this.Band.Layout.GetColScrollRegions(false).DirtyMetrics();

        // The after-event lists the real groups in place of the clones.
        movedGroups[0] = this;
        movedGroups[1] = swapGroup;

        AfterGroupPosChangedEventArgs e2 = new AfterGroupPosChangedEventArgs(PosChanged.Swapped,
                                      DragStrategy.ToGroupHeaderArray(movedGroups),
                                      PosChangedType.Swapped);
        Grid.FireAfterGroupPosChanged(e2);


      }
    }

    /// <summary>
    /// Fills the swap drop-down: first a fix/unfix entry from the band, then every other visible
    /// group that can trade places with this one. A candidate qualifies when fixed headers do not
    /// apply, when both headers are in the same area, or when both show fixed-header indicators. In
    /// group layout it is dropped if either group contains the other or their resolved spans
    /// differ. Each item's data is the group and its text is the caption.
    /// </summary>
    internal void CreateSwapList(ValueList swapDropDown) {
      GroupsCollection groups = this.Band.Groups;
      if (groups != null) {
        
        ColScrollRegion colScrollRegion = (this.Band != null && this.Band.Layout != null) ? this.Band.Layout.ActiveColScrollRegion : null;
        this.Band.AddSwapDropdownFixUnfixItem(swapDropDown, this.Header);

        for (int i = 0; i < groups.Count; i++) {
          
            UltraGridGroup tmpGroup = groups[i];

            if (this != tmpGroup && false == tmpGroup.HiddenResolved) {
              if (colScrollRegion == null || this.Band.AreFixedHeadersAllowed(colScrollRegion) == false ||
                this.Band.IsHeaderFixed(colScrollRegion, (HeaderBase)this.Header) == this.Band.IsHeaderFixed(colScrollRegion, (HeaderBase)tmpGroup.Header) ||
                FixedHeaderIndicator.None != this.Header.FixedHeaderIndicatorResolved &&
                  FixedHeaderIndicator.None != tmpGroup.Header.FixedHeaderIndicatorResolved)
              {

              // ---------------------------------------------------------------------------------------
              // Row Layout functionality - a group can only be swapped with another group if neither
              // contains the other and both have the same shape.
              if (this.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout &&
                (IsDescendantOfGroup(this, tmpGroup) ||
                  IsDescendantOfGroup(tmpGroup, this) ||
                  tmpGroup.RowLayoutGroupInfo.SpanXResolved != this.RowLayoutGroupInfo.SpanXResolved ||  // preserve the shape of the group
                  tmpGroup.RowLayoutGroupInfo.SpanYResolved != this.RowLayoutGroupInfo.SpanYResolved))
              {
                continue;
              }

              // ---------------------------------------------------------------------------------------                
              swapDropDown.ValueListItems.Add(tmpGroup, tmpGroup.Header.Caption);
            }
          }
        }
      }
    }

    /// <summary>
    /// True only for groups made by the copy constructor.
    /// </summary>
    internal bool IsClone {
      get {
        return this.cloneData != null;
      }
    }

    internal int InternalGetVisiblePosition() {
      // Clones report the proposed position kept in cloneData; real groups report their place
      // among the band's ordered group headers, and -1 when that list is empty.
      if (this.IsClone) {
        return this.cloneData.visiblePosition;
      } else {
        if (this.Band.OrderedGroupHeaders.Count > 0)
          return this.Band.OrderedGroupHeaders.IndexOf(this.Header);
      }
      return -1;
    }

    internal bool SetPositionInfo(PositionInfo PosInfo) {
      // Only clones can take a proposed position; a real group returns false and nothing changes.
      if (this.cloneData == null) {
        return false;
      }
      this.cloneData.visiblePosition = PosInfo.VisiblePos;
      return true;
    }

    /// <summary>
    /// Raises BeforeGroupPosChanged for a move to newVisPos, using a clone that carries the new
    /// position. It returns true when the move should be dropped: the handler's Cancel, or always
    /// when the grid has no event manager. The caller's collection is only null-checked; the clone
    /// goes into a new local collection.
    /// </summary>
    private bool BeforeGroupPosMovedHelper(GroupsCollection MovedGroups, short newVisPos) {

      UltraGrid Grid = this.Band.Layout.Grid as UltraGrid;

      if (Grid == null)
        throw new System.NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_140"));

      // ------------------------------------------------------------------------------
      // Use the Clone function to make a clone of the group, and then 
      // apply the new position to the clone.
      // Test if the move is allowed with the objects.
      // ------------------------------------------------------------------------------

      if (MovedGroups == null)
        throw new System.ArgumentException(Shared.SR.GetString("LE_System.ArgumentException_141"));

      GridEventManager eventManager = Grid.EventManager;
      if (eventManager != null) {
        MovedGroups = new GroupsCollection(this.band);

        UltraGridGroup Group = this.Clone(false);
        if (Group == null || Group.cloneData == null) {
          MovedGroups = null;
          throw new System.Exception(Shared.SR.GetString("LE_System.Exception_142"));
        }

        PositionInfo posInfo = new PositionInfo();

        posInfo.VisiblePos = newVisPos;

        Group.SetPositionInfo(posInfo);
        MovedGroups.Add(Group.Key);

        this.hasBeforePosChanged = true;
        BeforeGroupPosChangedEventArgs e = new BeforeGroupPosChangedEventArgs(PosChanged.Moved,
                                DragStrategy.ToGroupHeaderArray(MovedGroups.All),
                                PosChangedType.Moved);
        this.band.Layout.Grid.FireBeforeGroupPosChanged(e);
        this.hasBeforePosChanged = false;

        if (e.Cancel)
          MovedGroups = null;
        return e.Cancel;
      }
      return true;
    }

    /// <summary>
    /// Raises AfterGroupPosChanged for the given groups when a grid is attached.
    /// </summary>
    private void AfterGroupPosMovedHelper(GroupsCollection MovedGroups) {
      if (this.band.Layout.Grid != null) {
        AfterGroupPosChangedEventArgs e = new AfterGroupPosChangedEventArgs(PosChanged.Moved,
                            DragStrategy.ToGroupHeaderArray(MovedGroups.All),
                            PosChangedType.Moved);
        this.band.Layout.Grid.FireAfterGroupPosChanged(e);
      }

    }
    /// <summary>
    /// When the fixed-header rectangle is taller than all header rows together, the group header is
    /// pushed down by the difference so it sits at the bottom. Example: fixed area 60 high, headers
    /// total 45 → the header moves down 15.
    /// </summary>
    private void AlignHeaderInFixedHeaderArea(ref Rectangle headerRect, ref Rectangle fixedHeaders, BandHeadersUIElement.BandHeaderMetricsCache bandHeaderMetricsCache) {
      int headersHeight = bandHeaderMetricsCache != null ? bandHeaderMetricsCache.TotalHeaderHeight : this.Band.GetTotalHeaderHeight();
      if (fixedHeaders.Height > headersHeight) {
        headerRect.Offset(0, fixedHeaders.Height - headersHeight);
      }
    }
    /// <summary>
    /// Actual width, including any drag width, plus the row selector extent when this group is
    /// first in the band.
    /// </summary>
    internal int OverallWidth {
      get {

        int overallWidth = this.GetActualWidth( false );

        if ( this.FirstItem )
          overallWidth += band.RowSelectorExtent;

        return overallWidth;
      }
    }

    /// <summary>
    /// The streaming context may carry a PropertyCategories mask; without one, every category
    /// counts, because -1 sets all bits. Groups are written only when the Groups bit is set. Each
    /// property is written only when it differs from its default, except the column list, which is
    /// always written.
    /// </summary>
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {

      Infragistics.Win.UltraWinGrid.PropertyCategories includedProps = context.Context is Infragistics.Win.UltraWinGrid.PropertyCategories ? (Infragistics.Win.UltraWinGrid.PropertyCategories)context.Context : unchecked((Infragistics.Win.UltraWinGrid.PropertyCategories)(-1));

      if ( (includedProps & PropertyCategories.Groups) == 0)
        return;

      if ( this.ShouldSerializeCellAppearance()) 
        Utils.SerializeProperty( info, "CellAppearanceHolder", this.cellAppearanceHolder );

      if ( this.ShouldSerializeWidth() ) 
        Utils.SerializeProperty( info, "Width", this.width );

      if ( this.ShouldSerializeHidden()) 
        Utils.SerializeProperty( info, "Hidden", this.hidden );

      if ( this.ShouldSerializeKey() ) 
        Utils.SerializeProperty( info, "Key", this.Key );

      this.SerializeTag( info );
        
      Utils.SerializeProperty( info, "Columns", this.Columns );

      // Header is read through the property, so the check creates a header when none exists.
      if (this.Header.ShouldSerialize())
        Utils.SerializeProperty( info, "Header", this.Header );


      if ( this.ShouldSerializeRowLayoutGroupInfo() ) 
        Utils.SerializeProperty( info, "RowLayoutGroupInfo", this.rowLayoutGroupInfo );

      if ( this.ShouldSerializeExpanded() ) 
        Utils.SerializeProperty( info, "Expanded", this.expanded );

      if (this.ShouldSerializeHiddenWhenParentGroupCollapsed())
        Utils.SerializeProperty(info, "HiddenWhenParentGroupCollapsed", this.HiddenWhenParentGroupCollapsed);

      if (this.ShouldSerializeAllowGroupCollapsing())
        Utils.SerializeProperty(info, "AllowGroupCollapsing", this.AllowGroupCollapsing);
    }

    /// <summary>
    /// Reads back what GetObjectData wrote, matching entries by name and ignoring unknown ones.
    /// Fields are assigned directly, bypassing setters and their notifications. The band is left
    /// null, so InitBand must follow.
    /// </summary>
    protected UltraGridGroup(System.Runtime.Serialization.SerializationInfo info,  System.Runtime.Serialization.StreamingContext context) {

      Infragistics.Win.UltraWinGrid.PropertyCategories includedProps = context.Context is Infragistics.Win.UltraWinGrid.PropertyCategories ? (Infragistics.Win.UltraWinGrid.PropertyCategories)context.Context : unchecked((Infragistics.Win.UltraWinGrid.PropertyCategories)(-1));

      // When the mask excludes groups, this returns before Reset, and fields keep their
      // initializer values.
      if ( (includedProps & PropertyCategories.Groups) == 0)
        return;

      this.Reset();
      
      this.band = null;

      SerializationInfoEnumerator en = info.GetEnumerator();

      while ( en.MoveNext() ) {
        SerializationEntry entry = en.Current;

        switch( entry.Name ) {
          
          case "CellAppearanceHolder":
            this.cellAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
            break;

          case "Width":
            this.width = (int)Utils.DeserializeProperty( entry, typeof( int ), this.width );
            break;
          
          case "Hidden":
            this.hidden = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.hidden );
            break;
          
          case "Key":
            this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), this.Key );
            break;
          
          case "Tag":
            this.DeserializeTag( entry );
            break;
          
          case "Columns":
            this.groupColumnsCollection = (GroupColumnsCollection)Utils.DeserializeProperty( entry, typeof( GroupColumnsCollection ), null );
            break;
        
          case "Header":
            this.header = (GroupHeader)Utils.DeserializeProperty( entry, typeof( GroupHeader ), null );
            break;

          case "RowLayoutGroupInfo":
            this.rowLayoutGroupInfo = (RowLayoutColumnInfo)Utils.DeserializeProperty( entry, typeof( RowLayoutColumnInfo ), null );
            break;

          case "Expanded":
            Utils.DeserializeProperty<bool>(entry, ref this.expanded);
            break;
          
          case "HiddenWhenParentGroupCollapsed":
            Utils.DeserializeProperty<bool>(entry, ref this.hiddenWhenParentGroupCollapsed);
            break;

          case "AllowGroupCollapsing":
            Utils.DeserializeProperty<Infragistics.Win.DefaultableBoolean>(entry, ref this.allowGroupCollapsing);
            break;
        }
      }
    }

    /// <summary>
    /// Rebuilds the member list from band columns whose GroupId is this group's id. Their
    /// IndexInGroup values must be exactly 0..count-1; otherwise the method gives up and leaves the
    /// list as it was. Example: indices 0,2,1 fill slots in that order; 0,1,3 fail the maximum
    /// test; 0,2,2 pass it but collide on slot 2.
    /// </summary>
    private void InitGroupColumnsOnDeserialization() {

      if ( null == this.band )
        return;

      // Collect the GroupIndices of all columns in the band whose internalID
      // matches that of this group
      int groupIndicesCount = 0;
      int maxIndexInGroup = 0;
      if ( null != this.band.Columns ) {

        foreach ( UltraGridColumn column in this.band.Columns ) {
          if ( column.GroupId == this.internalID ) {
            ++groupIndicesCount;
            maxIndexInGroup = Math.Max( maxIndexInGroup, column.IndexInGroup );
          }
        }
      }

      if ( groupIndicesCount < 1 )
        return;

      // Check sanity of maxIndexInGroup. 
      if ( maxIndexInGroup != groupIndicesCount - 1 )
        return;

      // load array in order, check for conflicts
      UltraGridColumn[] columns = new UltraGridColumn[ groupIndicesCount ];
      foreach ( UltraGridColumn column in this.band.Columns ) {
        if ( column.GroupId == this.internalID ) {
          if ( null != columns[column.IndexInGroup] )
            return;

          columns[ column.IndexInGroup ] = column;
        }
      }

      // Create the group columns collection if it doesn't already exist.
      // 
      if ( null == this.groupColumnsCollection )
        this.groupColumnsCollection = new GroupColumnsCollection( this );

      // Init the groupcolumns collections.
      this.groupColumnsCollection.InitDuringDeserialization( columns );

    }

    /// <summary>
    /// Attaches the group to a band. Called from EndInit, it only rebuilds member columns from
    /// their group ids. Otherwise it relinks the header and the appearance collection, assigns an
    /// id when none is set, and passes the band down to the column list.
    /// </summary>
    internal void InitBand( UltraGridBand band, bool calledFromEndInit ) {
      this.band = band;

      if ( calledFromEndInit ) {
        this.InitGroupColumnsOnDeserialization();
        return;
      }

      // Set up the band for the group's header
      //
      if ( this.header != null )
        this.header.InitGroup( this );

      // Set the collection on the cell's 
      // cellAppearance object
      //
      if ( null != this.band && null != this.cellAppearanceHolder )
        this.cellAppearanceHolder.Collection = this.band.Layout.Appearances;

      if ( this.band != null ) {
        if ( this.internalID == 0 )
          this.internalID = this.band.Groups.GetUniqueID();
      }

      if (this.groupColumnsCollection != null) {
        this.groupColumnsCollection.InitBand(band, this);
      }
    }
        // Copies the settings of the source group into this group.
        //        
        internal void InitializeFrom( UltraGridGroup source, PropertyCategories propCat ) 
        {

            // Copies settings only when the Groups category is requested, assigning fields
            // directly so no notifications fire. An existing id is kept; only an unassigned one is
            // taken from the source. Cell appearance is copied only when the source has one;
            // otherwise this group's own appearance is left in place.
            if ( (propCat & PropertyCategories.Groups) == 0)
                return;

            this.Key = source.Key;
            this.width = source.width;
            this.hidden = source.hidden;

            // Copy the tag only if it should be serialized
            //
            if (source.ShouldSerializeTag())
                this.tagValue = source.Tag;

            //
            // assign group id
            //
            if (this.internalID == 0)
                this.internalID = source.InternalID;

            if ( source.HasCellAppearance ) {
                if ( !this.HasCellAppearance )
                    this.cellAppearanceHolder = new AppearanceHolder();

                this.cellAppearanceHolder.InitializeFrom( source.cellAppearanceHolder );
            }


            this.Header.InitializeFrom( source.Header, propCat );

            // source.Columns goes through the getter, so the source's list is allocated and pruned
            // against its band before it is copied.
            if (source.Columns != null) {
                if (this.groupColumnsCollection == null) {
                    this.AllocateGroupColumnsCollection();
                }

                this.groupColumnsCollection.InitializeFrom(source.Columns, propCat);
            } else if (this.groupColumnsCollection != null) {
                this.groupColumnsCollection.Clear();
            }

            if (source.rowLayoutGroupInfo != null) {
                this.RowLayoutGroupInfo.InitializeFrom(source.rowLayoutGroupInfo);
            } else if (this.rowLayoutGroupInfo != null) {
                this.rowLayoutGroupInfo.Reset();
            }

            this.hiddenWhenParentGroupCollapsed = source.hiddenWhenParentGroupCollapsed;

            this.allowGroupCollapsing = source.allowGroupCollapsing;

            this.expanded = source.expanded;
        }

    /// <summary>
    /// Only WithinBand lets a group move to a different parent group; every other setting,
    /// including Default, forbids it.
    /// </summary>
    internal bool AllowParentGroupChangeResolved {
      get {
        switch ( this.Band.AllowGroupMovingResolved ) {
          case AllowGroupMoving.WithinBand:
            return true;
          case AllowGroupMoving.NotAllowed:
          case AllowGroupMoving.WithinGroup:
            return false;
          case AllowGroupMoving.Default:
          default:
            return false;
        }
      }
    }

    /// <summary>
    /// Measures the caption in the header's resolved font. It then widens the result by 10 when
    /// swapping is allowed, by the expansion indicator plus 2 padding when collapsing is allowed,
    /// and by the 14-pixel minimum. Example: caption 60, swapping on, indicator 9 → 60+10+11+14 =
    /// 95. Height is the caption's text height, or 0 for an empty caption.
    /// </summary>
    private Size CalculatePreferredGroupHeaderSize() {
      if ( null == this.band )
        return Size.Empty;

      Size preferredSize = new Size(0, 0);

      if ( null != this.Header ) {
        string text = this.Header.Caption;
        int length = text.Length;

        if ( 0 < length ) {
          AppearanceData appData = new AppearanceData();

          AppearancePropFlags flags = (AppearancePropFlags)(AppearancePropFlags.FontData | AppearancePropFlags.FontName | AppearancePropFlags.FontSize);

          this.Header.ResolveAppearance( ref appData, flags );

          preferredSize = this.band.Layout.CalculateFontSize( ref appData, text );
        }
      }

      if ( this.AllowSwapping )
        preferredSize.Width += 10;

      
      if (this.AllowGroupCollapsingResolved)
      {
          int expandIndicatorWidth = band.ExpansionIndicatorWidth + GROUP_EXPANSIONINDICATOR_PADDING;
          preferredSize.Width += expandIndicatorWidth;
      }
        

      preferredSize.Width += UltraGridGroup.MIN_GROUP_WIDTH;
     
      return preferredSize;
    }
    private void CalcLayoutHelper() {
      this.CalcLayoutHelper(-1);
    }
    /// <summary>
    /// Lays out this group's header and cell areas and stores the resulting item dimensions, which
    /// the LayoutItemDimensionsHeaderArea and LayoutItemDimensionsCellArea properties return. Row
    /// view uses the preferred row and header layout sizes. Card view sizes the cell area to the
    /// band's card width and the preferred row height, and leaves the header container
    /// uninitialized.
    /// </summary>
    private void CalcLayoutHelper(int bandExtent) {
      UltraGridBand band = this.Band;
      if (null == band)
        return;

      this.layoutItemDimensionsCellArea = null;
      this.layoutItemDimensionsHeaderArea = null;

      if (false == band.CardView) {
        if (bandExtent < 0)
          bandExtent = band.GetExtentLayout();

        if (band.AreColumnHeadersInSeparateLayoutArea) {
          LayoutContainerCalcSize headerArea = this.GetCachedLayoutContainerCalcSize();

          headerArea.Initialize(this.PreferredHeaderLayoutSize);
          this.HeaderLayoutManager.LayoutContainer(headerArea, null);

          this.layoutItemDimensionsHeaderArea = this.gridBagHeaderLayoutManager.GetLayoutItemDimensions(headerArea, null);
        }

        LayoutContainerCalcSize cellField = this.GetCachedLayoutContainerCalcSize();

        cellField.Initialize(this.PreferredRowLayoutSize);
        this.RowLayoutManager.LayoutContainer(cellField, null);

        this.layoutItemDimensionsCellArea = this.gridBagRowLayoutManager.GetLayoutItemDimensions(cellField, null);
      } else {
        if (band.AreColumnHeadersInSeparateLayoutArea) {
          LayoutContainerCalcSize headerArea = this.GetCachedLayoutContainerCalcSize();

          headerArea.Initialize();
          this.HeaderLayoutManager.LayoutContainer(headerArea, null);
          this.layoutItemDimensionsHeaderArea = this.gridBagHeaderLayoutManager.GetLayoutItemDimensions(headerArea, null);
        }

        Rectangle bounds = new Rectangle(0, 0, band.CardWidthResolved, this.PreferredRowLayoutSize.Height);
        LayoutContainerCalcSize cellField = this.GetCachedLayoutContainerCalcSize();
        cellField.Initialize(bounds);
        this.RowLayoutManager.LayoutContainer(cellField, null);
        this.layoutItemDimensionsCellArea = this.gridBagRowLayoutManager.GetLayoutItemDimensions(cellField, null);
      }

      // Each visible column's CardLabelSize is read only for the getter's own effect; the values
      // are discarded.
      UltraGridColumn[] visibleColumns = this.GetLayoutVisibleColumns();
      foreach (UltraGridColumn col in visibleColumns) {
        System.Drawing.Size labelSize = col.CardLabelSize;
      }

      // The band's major row height version is bumped, so row heights that depend on this layout
      // count as stale.
      band.BumpMajorRowHeightVersion();
    }
    /// <summary>
    /// Child groups exist only in group layout; every other style returns null, so callers must
    /// test for it.
    /// </summary>
    internal IEnumerable<UltraGridGroup> ChildGroupsResolved {
      get {
        if (null != this.band) {
          RowLayoutStyle rowLayoutStyle = this.band.RowLayoutStyle;
          switch (rowLayoutStyle) {
            case RowLayoutStyle.GroupLayout:
              return new GroupLayoutChildGroupsEnumerable(this);
          }
        }

        return null;
      }
    }
    /// <summary>
    /// In group layout, members are the columns whose layout info names this group as parent, in
    /// ordered header order. Other styles use the classic Columns list.
    /// </summary>
    internal IEnumerable<UltraGridColumn> ColumnsResolved {
      get {
        if (null != this.band) {
          RowLayoutStyle rowLayoutStyle = this.band.RowLayoutStyle;
          switch (rowLayoutStyle) {
            case RowLayoutStyle.GroupLayout:
              return new GroupLayoutColumnsEnumerable(this);
          }
        }

        return this.Columns;
      }
    }

    /// <summary>
    /// First member, in ColumnsResolved order, that reports itself selectable; null when none does.
    /// </summary>
    internal UltraGridColumn FirstSelectableColumn {
      get {
        foreach (UltraGridColumn column in this.ColumnsResolved) {
          if (column.IsSelectable) {
            return column;
          }
        }

        return null;
      }
    }
    internal List<UltraGridColumn> GetDescendantColumns(bool recursive) {
      List<UltraGridColumn> columns = new List<UltraGridColumn>();
      this.GetDescendantColumnsHelper(recursive, columns);
      return columns;
    }
    /// <summary>
    /// Columns of this group come first, then each child group's columns depth-first. The lazy
    /// enumerable is copied to a list before adding, so it is enumerated once.
    /// </summary>
    internal void GetDescendantColumnsHelper(bool recursive, List<UltraGridColumn> columnsList) {
      IEnumerable<UltraGridColumn> columns = this.ColumnsResolved;

      List<UltraGridColumn> columnsInThis = new List<UltraGridColumn>(columns);
      foreach (UltraGridColumn column in columnsInThis) {
        columnsList.Add(column);
      }

      if (recursive == true) {
        IEnumerable<UltraGridGroup> groups = this.ChildGroupsResolved;
        if (null != groups) {
          foreach (UltraGridGroup group in groups) {
            group.GetDescendantColumnsHelper(recursive, columnsList);
          }
        }
      }
    }
    /// <summary>
    /// A single container object is reused by every calculation in this group, so each caller
    /// initializes it before use.
    /// </summary>
    internal LayoutContainerCalcSize GetCachedLayoutContainerCalcSize() {
      if (null == this.layoutContainerCalcSize)
        this.layoutContainerCalcSize = new LayoutContainerCalcSize();

      return this.layoutContainerCalcSize;
    }

    /// <summary>
    /// Band columns that are visible in layout and that this group contains directly. Outside group
    /// layout, ShouldIncludeInGroupLayout rejects every column, so the array is empty.
    /// </summary>
    internal UltraGridColumn[] GetLayoutVisibleColumns() {
      UltraGridBand band = this.Band;

      if (null == band)
        return new UltraGridColumn[] { };

      ColumnsCollection allColumns = band.Columns;
      List<UltraGridColumn> visibleColumns = new List<UltraGridColumn>(allColumns.Count);

      // Cache property value
      int count = allColumns.Count;

      for (int i = 0; i < count; i++) {
        UltraGridColumn column = allColumns[i];

        if (null == column)
          continue;

        if (column.IsVisibleInLayout && this.ShouldIncludeInGroupLayout(column))
          visibleColumns.Add(column);
      }

      return visibleColumns.ToArray();
    }
    /// <summary>
    /// Child groups that are visible and directly parented here. Returns an empty array outside
    /// group layout or without a band.
    /// </summary>
    internal UltraGridGroup[] GetLayoutVisibleGroups() {
      UltraGridBand band = this.Band;

      if (null == band || band.RowLayoutStyle != RowLayoutStyle.GroupLayout)
        return new UltraGridGroup[] { };

      GroupsCollection allGroups = band.Groups;
      List<UltraGridGroup> visibleGroups = new List<UltraGridGroup>(allGroups.Count);

      // Cache property value
      int count = allGroups.Count;

      for (int i = 0; i < count; i++) {
        UltraGridGroup group = allGroups[i];

        if (null == group)
          continue;

        if (group.IsVisibleInLayout && this.ShouldIncludeInGroupLayout(group))
          visibleGroups.Add(group);
      }

      return visibleGroups.ToArray();
    }
    /// <summary>
    /// Finds the container that owns a layout item. In group layout it is the item's parent group,
    /// or the band for top-level items and null when the item has no layout info. In column layout
    /// it is always the band, and otherwise null.
    /// </summary>
    internal static ILayoutGroup GetLayoutGroup(UltraGridBand band, ILayoutChildItem layoutItem) {
      RowLayoutStyle rowLayoutStyle = band.RowLayoutStyle;
      switch (rowLayoutStyle) {
        case RowLayoutStyle.GroupLayout:
          RowLayoutColumnInfo info = UltraGridBand.GetRowLayoutColumnInfo(layoutItem);
          if (null == info)
            return null;

          UltraGridGroup parentGroup = info.ParentGroup;
          if (null == parentGroup)
            return band;
          else
            return parentGroup;
        case RowLayoutStyle.ColumnLayout:
          return band;
        case RowLayoutStyle.None:
          return null;
        default:
          return null;
      }
    }
    /// <summary>
    /// Compares the right-most direct column with the right-most direct child group by origin X,
    /// and a tie goes to the column. When a group is further right, this recurses into it and falls
    /// back to the direct column if that group yields none.
    /// </summary>
    internal UltraGridColumn GetRightMostColumn() {
      GridBagLayoutItemDimensionsCollection dimensions = this.LayoutItemDimensions;

      UltraGridColumn rightMostColumn = GetRightMostItem(this.GetLayoutVisibleColumns(), dimensions);
      UltraGridGroup rightMostGroup = GetRightMostItem(this.GetLayoutVisibleGroups(), dimensions);

      if (null == rightMostGroup)
        return rightMostColumn;

      if (null != rightMostColumn) {
        int groupX = dimensions[rightMostGroup.RowLayoutGroupInfo].OriginX;
        int colX = dimensions[rightMostColumn.RowLayoutColumnInfo].OriginX;

        if (groupX <= colX)
          return rightMostColumn;
      }

      return rightMostGroup.GetRightMostColumn() ?? rightMostColumn;
    }
    /// <summary>
    /// Items that are missing from the dimensions are skipped. Only a strictly greater OriginX
    /// replaces the current pick, so among equal origins the first item wins.
    /// </summary>
    private static T GetRightMostItem<T>(T[] items, GridBagLayoutItemDimensionsCollection layoutItemDimensions)
        where T : IProvideRowLayoutColumnInfo {
      T rightMostItem = default(T);

      foreach (T item in items) {
        RowLayoutColumnInfo info = item.RowLayoutColumnInfo;

        if (!layoutItemDimensions.Exists(info))
          continue;

        if (null == rightMostItem || layoutItemDimensions[info].OriginX > layoutItemDimensions[rightMostItem.RowLayoutColumnInfo].OriginX)
          rightMostItem = item;
      }

      return rightMostItem;
    }
    /// <summary>
    /// The cell, header and summary content items are each created once on demand and reused as
    /// this group's layout items in the parent's managers.
    /// </summary>
    internal GroupLayoutItemCellContent GroupLayoutItemCellContent {
      get {
        if (null == this.groupLayoutItemCellContent) {
          this.groupLayoutItemCellContent = new GroupLayoutItemCellContent(this);
        }

        return this.groupLayoutItemCellContent;
      }
    }
    internal GroupLayoutItemHeaderContent GroupLayoutItemHeaderContent {
      get {
        if (null == this.groupLayoutItemHeaderContent) {
          this.groupLayoutItemHeaderContent = new GroupLayoutItemHeaderContent(this);
        }

        return this.groupLayoutItemHeaderContent;
      }
    }
    internal GroupLayoutItemSummaryContent GroupLayoutItemSummaryContent {
      get {
        if (null == this.groupLayoutItemSummaryContent) {
          this.groupLayoutItemSummaryContent = new GroupLayoutItemSummaryContent(this);
        }

        return this.groupLayoutItemSummaryContent;
      }
    }
    internal bool HasRowLayoutGroupInfo {
      get {
        return null != this.rowLayoutGroupInfo;
      }
    }
    internal bool HasSummaries {
      get {
        return null != this.Band && this.Band.HasSummaries;
      }
    }
    /// <summary>
    /// Reading this asks the band to verify its row layout cache first; the manager can still be
    /// null if verification has never run.
    /// </summary>
    internal LayoutManagerBase HeaderLayoutManager {
      get {
        this.VerifyBandRowLayoutCache();
        return this.gridBagHeaderLayoutManager;
      }
    }
    /// <summary>
    /// True when the item is the group itself or when any ancestor along the ParentGroup links is
    /// the group. Example: a column in G2 whose parent is G1 → IsDescendantOfGroup(G1, column)
    /// checks G2, then G1, and returns true.
    /// </summary>
    internal static bool IsDescendantOfGroup(UltraGridGroup group, IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo) {
      bool isDescendant = iProvideRowLayoutColumnInfo == group;

      for (UltraGridGroup groupAncestor = iProvideRowLayoutColumnInfo.RowLayoutColumnInfo.ParentGroup;
          groupAncestor != null && !isDescendant;
          groupAncestor = groupAncestor.RowLayoutGroupInfo.ParentGroup) {
        if (groupAncestor == group) {
          isDescendant = true;
        }
      }
      return isDescendant;
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsVisibleInLayout {
      get {
        return false == this.HiddenResolved;
      }
    }
    /// <summary>
    /// Last member, in ColumnsResolved order, that reports itself selectable; the whole sequence is
    /// scanned.
    /// </summary>
    internal UltraGridColumn LastSelectableColumn {
      get {
        UltraGridColumn lastSelectableColumn = null;

        foreach (UltraGridColumn column in this.ColumnsResolved) {
          if (column.IsSelectable) {
            lastSelectableColumn = column;
          }
        }

        return lastSelectableColumn;
      }
    }
    /// <summary>
    /// Each of these dimension getters asks the band to verify its row layout cache before
    /// returning the stored collection.
    /// </summary>
    internal GridBagLayoutItemDimensionsCollection LayoutItemDimensions {
      get {
        this.VerifyBandRowLayoutCache();
        return this.layoutItemDimensions;
      }
    }
    internal GridBagLayoutItemDimensionsCollection LayoutItemDimensionsHeaderArea {
      get {
        this.VerifyBandRowLayoutCache();
        return this.layoutItemDimensionsHeaderArea;
      }
    }
    internal GridBagLayoutItemDimensionsCollection LayoutItemDimensionsCellArea {
      get {
        this.VerifyBandRowLayoutCache();
        return this.layoutItemDimensionsCellArea;
      }
    }
    /// <summary>
    /// The minimum label size from the layout info stands in for the group's minimum size.
    /// </summary>
    internal Size MinimumSize {
      get {
        return this.RowLayoutGroupInfo.MinimumLabelSize;
      }
    }
    internal Size PreferredHeaderLayoutSize {
      get {
        this.VerifyBandRowLayoutCache();
        return this.preferredHeaderLayoutSize;
      }
    }
    internal Size PreferredRowLayoutSize {
      get {
        this.VerifyBandRowLayoutCache();
        return this.preferredRowLayoutSize;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public RowLayoutColumnInfo RowLayoutGroupInfo {
      get {
        // Created on first read as a GroupLayoutInfo tied to this group and subscribed, so its
        // changes dirty the band's row layout cache through OnSubObjectPropChanged.
        if ( null == this.rowLayoutGroupInfo ) {
          this.rowLayoutGroupInfo = new GroupLayoutInfo( this );
          this.rowLayoutGroupInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }
        return this.rowLayoutGroupInfo;
            }
        }

        /// <summary>
        /// Used by the property serialization code to determine if the property value should be serialized. 
        /// </summary>
        protected bool ShouldSerializeRowGroupInfo()
        {
            // Same test as ShouldSerializeRowLayoutGroupInfo.
            return null != this.rowLayoutGroupInfo && this.rowLayoutGroupInfo.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="UltraGridGroup.RowLayoutGroupInfo"/> property to its default values.
        /// </summary>
        public void ResetRowLayoutGroupInfo()
        {
            // Only an existing layout info is reset; reading RowLayoutGroupInfo here would create
            // one.
            if ( null != this.rowLayoutGroupInfo )
                this.rowLayoutGroupInfo.Reset();
    }

    internal LayoutManagerBase RowLayoutManager {
      get {
        this.VerifyBandRowLayoutCache();
        return this.gridBagRowLayoutManager;
      }
    }

    /// <summary>
    /// Decides whether an item belongs to this group's own layout: never in None or column layout,
    /// and in group layout only when its parent group is this group.
    /// </summary>
    private bool ShouldIncludeInGroupLayout(IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo) {
      switch (this.band.RowLayoutStyle) {
        case RowLayoutStyle.None:
        case RowLayoutStyle.ColumnLayout:
          return false;
        case RowLayoutStyle.GroupLayout:
          return iProvideRowLayoutColumnInfo.RowLayoutColumnInfo.ParentGroup == this;
        default:
          return true;
      }
    }
        protected bool ShouldSerializeRowLayoutGroupInfo()
        {
            return null != this.rowLayoutGroupInfo && this.rowLayoutGroupInfo.ShouldSerialize();
        }
    internal LayoutManagerBase SummaryLayoutManager {
      get {
        // Returns null when the band has no summaries, without asking the band to verify anything.
        if (false == this.HasSummaries)
          return null;

        this.VerifyBandRowLayoutCache();
        return this.gridBagSummaryLayoutManager;
      }
    }

    private void VerifyBandRowLayoutCache() {
      this.Band.VerifyRowLayoutCache();
    }
    /// <summary>
    /// Rebuilds this group's layout data when the band's row layout cache version has changed. It
    /// returns early when the data is already current, when it is re-entered, or when the band
    /// suppresses verification. The version is recorded before the rebuild, so nested calls return
    /// early; a rebuild that throws is not retried until the version moves again.
    /// </summary>
    internal void VerifyRowLayoutCache() {
      UltraGridBand band = this.Band;
      if (null == band)
        return;

      if (this.verifiedRowLayoutCacheVersion == band.RowLayoutCacheVersion)
        return;

      if (inVerifyRowLayoutCache)
        return;

      if (band.dontVerifyRowLayoutCache)
        return;

      // We don't need to recalc the cache if the cached version is the same as the
      // band's version. Also, to be safe, we check for a flag which indicates we are 
      // in the process of updating the cache rather than rely on the version #.
      //
      this.inVerifyRowLayoutCache = true;
      this.verifiedRowLayoutCacheVersion = band.RowLayoutCacheVersion;

      LayoutContainerCalcSize layoutContainer = this.GetCachedLayoutContainerCalcSize();

      layoutContainer.Initialize();

      try {
        bool areColumnHeadersInSeparateLayoutArea = band.AreColumnHeadersInSeparateLayoutArea;

        #region Retrieve Visible Columns and Groups
        // Visible columns and child groups are sorted by visible position, and child groups are
        // verified first, so their preferred sizes are current when this group measures them.
        UltraGridColumn[] columns = this.GetLayoutVisibleColumns();
        Utilities.SortMerge(columns, new UltraGridBand.ColumnVisiblePositionComparer());

        UltraGridGroup[] groups = this.GetLayoutVisibleGroups();
        Utilities.SortMerge(groups, new UltraGridBand.GroupVisiblePositionComparer());

        for (int i = 0; i < groups.Length; i++) {
          UltraGridGroup currentGroup = groups[i];
          currentGroup.VerifyRowLayoutCache();
        }
        #endregion Retrieve Visible Columns and Groups

        #region Calculate Column Positions

        if (null == this.gridBagLayoutManagerHelper)
          this.gridBagLayoutManagerHelper = UltraGridBand.CreateGridBagLayoutManager();

        // The helper manager is refilled from scratch. Groups use constraints built from their
        // explicit origin and resolved span, and columns act as their own constraints.
        this.gridBagLayoutManagerHelper.LayoutItems.Clear();

        for (int i = 0; i < groups.Length; i++) {
          UltraGridGroup group = groups[i];
          RowLayoutColumnInfo info = group.RowLayoutGroupInfo;
          GridBagConstraint gridBagConstraint = new GridBagConstraint(info.OriginX, info.OriginY, info.SpanXResolved, info.SpanYResolved);
          this.gridBagLayoutManagerHelper.LayoutItems.Add(info, gridBagConstraint);
        }

        for (int i = 0; i < columns.Length; i++) {
          UltraGridColumn column = columns[i];
          RowLayoutColumnInfo info = column.RowLayoutColumnInfo;
          this.gridBagLayoutManagerHelper.LayoutItems.Add(info, info);
        }

        // The computed positions are cached, then SetCachedLayoutItemDimensions copies child
        // origins and spans into their layout infos.
        this.layoutItemDimensions = gridBagLayoutManagerHelper.GetLayoutItemDimensions(layoutContainer, null);
        this.SetCachedLayoutItemDimensions(groups);
        #endregion Calculate Column Positions

        #region Calculate Row Heights

        // set the weightX on all columns to 0.0
        // so that if row heights are the same across all columns
        // we will get our preferred width which is a better
        // indicator of how much width is actually in use
        for (int i = 0; i < columns.Length; i++)
          columns[i].RowLayoutColumnInfo.WeightXDefault = 0.0f;

        // do the same for all groups
        for (int i = 0; i < groups.Length; i++)
          groups[i].RowLayoutGroupInfo.WeightXDefault = 0.0f;

        // Row and header managers are created once and then refilled on every rebuild.
        if (null == this.gridBagRowLayoutManager)
          this.gridBagRowLayoutManager = UltraGridBand.CreateGridBagLayoutManager();

        this.gridBagRowLayoutManager.LayoutItems.Clear();

        if (null == this.gridBagHeaderLayoutManager)
          this.gridBagHeaderLayoutManager = UltraGridBand.CreateGridBagLayoutManager();

        this.gridBagHeaderLayoutManager.LayoutItems.Clear();

        // A summary manager is kept only while the band has summaries outside card view; otherwise
        // it is emptied and dropped.
        if (band.HasSummaries && !band.CardView) {
          if (null == this.gridBagSummaryLayoutManager)
            this.gridBagSummaryLayoutManager = UltraGridBand.CreateGridBagLayoutManager();
          this.gridBagSummaryLayoutManager.LayoutItems.Clear();
        } else {
          if (null != this.gridBagSummaryLayoutManager)
            this.gridBagSummaryLayoutManager.LayoutItems.Clear();
          this.gridBagSummaryLayoutManager = null;
        }

        // With headers in their own area, each child adds its content to the cell manager and its
        // header to the header manager. A group header goes into the cell and summary areas as
        // well when the band requires it.
        if (areColumnHeadersInSeparateLayoutArea) {

          for (int i = 0; i < groups.Length; i++) {

            UltraGridGroup group = groups[i];
            this.gridBagRowLayoutManager.LayoutItems.Add(group.GroupLayoutItemCellContent, group.GroupLayoutItemCellContent);

            bool shouldAddGroupHeaderToCellArea = UltraGridBand.ShouldAddGroupHeaderToCellArea(group);
            if (shouldAddGroupHeaderToCellArea) {
              this.gridBagRowLayoutManager.LayoutItems.Add(group.Header, group.Header);
            }
            this.gridBagHeaderLayoutManager.LayoutItems.Add(group.GroupLayoutItemHeaderContent, group.GroupLayoutItemHeaderContent);
            this.gridBagHeaderLayoutManager.LayoutItems.Add(group.Header, group.Header);
            if (null != this.gridBagSummaryLayoutManager) {
              this.gridBagSummaryLayoutManager.LayoutItems.Add(group.GroupLayoutItemSummaryContent, group.GroupLayoutItemSummaryContent);
              if (shouldAddGroupHeaderToCellArea) {
                this.gridBagSummaryLayoutManager.LayoutItems.Add(group.Header, group.Header);
              }
            }
          }

          for (int i = 0; i < columns.Length; i++) {
            UltraGridColumn column = columns[i];

            this.gridBagRowLayoutManager.LayoutItems.Add(column, column);

            this.gridBagHeaderLayoutManager.LayoutItems.Add(column.Header, column.Header);

            if (null != this.gridBagSummaryLayoutManager)
              this.gridBagSummaryLayoutManager.LayoutItems.Add(new SummaryLayoutItem(column), column);
          }
        } else {
          // When headers share the cell area, each child's header is added around its content by
          // label position: LabelOnly, Left and Top before, Right and Bottom after. LabelOnly adds
          // no content, and None adds no header.
          for (int i = 0; i < groups.Length; i++) {

            UltraGridGroup group = groups[i];

            LabelPosition labelPosition = group.RowLayoutGroupInfo.LabelPositionResolved;
            if (labelPosition == LabelPosition.LabelOnly || labelPosition == LabelPosition.Left || labelPosition == LabelPosition.Top) {
              this.gridBagRowLayoutManager.LayoutItems.Add(group.Header, group.Header);

              if (null != this.gridBagSummaryLayoutManager)
                this.gridBagSummaryLayoutManager.LayoutItems.Add(group.Header, group.Header);
            }

            if (labelPosition != LabelPosition.LabelOnly) {
              this.gridBagRowLayoutManager.LayoutItems.Add(group.GroupLayoutItemCellContent, group.GroupLayoutItemCellContent);

              if (null != this.gridBagSummaryLayoutManager)
                this.gridBagSummaryLayoutManager.LayoutItems.Add(group.GroupLayoutItemSummaryContent, group.GroupLayoutItemSummaryContent);
            }

            if (labelPosition == LabelPosition.Right || labelPosition == LabelPosition.Bottom) {
              this.gridBagRowLayoutManager.LayoutItems.Add(group.Header, group.Header);

              if (null != this.gridBagSummaryLayoutManager)
                this.gridBagSummaryLayoutManager.LayoutItems.Add(group.Header, group.Header);
            }
          }

          for (int i = 0; i < columns.Length; i++) {
            UltraGridColumn column = columns[i];

            LabelPosition labelPosition = column.RowLayoutColumnInfo.LabelPositionResolved;
            if (labelPosition == LabelPosition.LabelOnly || labelPosition == LabelPosition.Left || labelPosition == LabelPosition.Top) {
              this.gridBagRowLayoutManager.LayoutItems.Add(column.Header, column.Header);

              if (null != this.gridBagSummaryLayoutManager)
                this.gridBagSummaryLayoutManager.LayoutItems.Add(column.Header, column.Header);
            }

            if (labelPosition != LabelPosition.LabelOnly) {
              this.gridBagRowLayoutManager.LayoutItems.Add(column, column);

              if (null != this.gridBagSummaryLayoutManager)
                this.gridBagSummaryLayoutManager.LayoutItems.Add(new SummaryLayoutItem(column), column);
            }

            if (labelPosition == LabelPosition.Right || labelPosition == LabelPosition.Bottom) {
              this.gridBagRowLayoutManager.LayoutItems.Add(column.Header, column.Header);

              if (null != this.gridBagSummaryLayoutManager)
                this.gridBagSummaryLayoutManager.LayoutItems.Add(column.Header, column.Header);
            }
          }
        }

        // Preferred and minimum sizes are computed for the rows and, when headers are separate,
        // for the header area; otherwise the header sizes stay empty.
        this.preferredRowLayoutSize = this.gridBagRowLayoutManager.CalculatePreferredSize(layoutContainer, null);

        this.preferredHeaderLayoutSize = areColumnHeadersInSeparateLayoutArea
          ? this.gridBagHeaderLayoutManager.CalculatePreferredSize(layoutContainer, null)
          : Size.Empty;

        this.minimumRowLayoutSize = this.gridBagRowLayoutManager.CalculateMinimumSize(layoutContainer, null);

        this.minimumHeaderLayoutSize = areColumnHeadersInSeparateLayoutArea
          ? this.gridBagHeaderLayoutManager.CalculateMinimumSize(layoutContainer, null)
          : Size.Empty;

        if (areColumnHeadersInSeparateLayoutArea) {
          int[] rowWidths = this.gridBagRowLayoutManager.ColumnWidths;
          int[] headerWidths = this.gridBagHeaderLayoutManager.ColumnWidths;

          // RowColumns currently uses these row heights
          int[] rowHeights = this.gridBagRowLayoutManager.RowHeights;
          int[] headerHeights = this.gridBagHeaderLayoutManager.RowHeights;

          if (rowWidths != null && rowHeights != null && headerWidths != null && headerHeights != null) {
            // get a common width for the header and row areas
            // to ensure that we draw the header bottom border along the
            // entire header width
            // for now we will simply use the maxium width for all columns.
            int[] targetSizes = null;
            int[] sourceSizes = null;

            if (band.CardView) {
              targetSizes = rowHeights;
              sourceSizes = headerHeights;
            } else {
              targetSizes = rowWidths;
              sourceSizes = headerWidths;
            }
            // Example: row widths [50,80] and header widths [60,70] both become [60,80]. Only
            // indices present in both arrays are compared. In card view the same is done with row
            // heights.
            int length = Math.Min(targetSizes.Length, sourceSizes.Length);
            for (int colIndex = 0; colIndex < length; colIndex++)
              targetSizes[colIndex] = sourceSizes[colIndex] = Math.Max(targetSizes[colIndex], sourceSizes[colIndex]);
          }
        }


        if (null != this.gridBagSummaryLayoutManager) {
          int[] rowWidths = this.gridBagRowLayoutManager.ColumnWidths;
          int[] rowHeights = this.gridBagRowLayoutManager.RowHeights;
          int[] summaryWidths = this.gridBagSummaryLayoutManager.ColumnWidths;
          int[] summaryHeights = this.gridBagSummaryLayoutManager.RowHeights;

          // Summary column widths are set to the cell area's widths over the shared indices, so
          // summaries line up with cells.
          for (int colIndex = Math.Min(rowWidths.Length, summaryWidths.Length) - 1; colIndex >= 0; colIndex--)
            summaryWidths[colIndex] = rowWidths[colIndex];
        }

        // Finally the header and cell areas are laid out at their new preferred sizes.
        this.CalcLayoutHelper();
        #endregion Calculate Row Heights
      } finally {
        // The flag is cleared even when the rebuild throws.
        this.inVerifyRowLayoutCache = false;
      }
    }

    #region IProvideRowLayoutColumnInfo Members

    UltraGridBand IProvideRowLayoutColumnInfo.Band {
      get { return this.Band; }
    }

    ILayoutItem IProvideRowLayoutColumnInfo.ContentLayoutItem {
      get { return this.GroupLayoutItemCellContent; }
    }

    HeaderBase IProvideRowLayoutColumnInfo.Header {
      get { return this.Header; }
    }

    IGridBagConstraint IProvideRowLayoutColumnInfo.HeaderConstraint {
      get { return this.GroupLayoutItemHeaderContent; }
    }

    ILayoutItem IProvideRowLayoutColumnInfo.HeaderLayoutItem {
      get { return this.Header; }
    }
    /// <summary>
    /// Label span placed on the axis where the label sits. Top and Bottom give height, Left and
    /// Right give width, and other positions give (0,0). Example: LabelSpan 2 at Left → (2,0).
    /// </summary>
    internal Size LabelSpanSize {
      get {
        int labelHeight = 0;
        int labelWidth = 0;

        switch (this.RowLayoutGroupInfo.LabelPositionResolved) {
          case LabelPosition.Top:
          case LabelPosition.Bottom:
            labelHeight = this.RowLayoutGroupInfo.LabelSpan;
            break;
          case LabelPosition.Left:
          case LabelPosition.Right:
            labelWidth = this.RowLayoutGroupInfo.LabelSpan;
            break;
          case LabelPosition.Default:
          case LabelPosition.None:
          case LabelPosition.LabelOnly:
          default:
            break;
        }

        return new Size(labelWidth, labelHeight);
      }
    }

    /// <summary>
    /// Uses the caption-based preferred size, including button and minimum padding, as the minimum
    /// header size.
    /// </summary>
    System.Drawing.Size IProvideRowLayoutColumnInfo.MinimumHeaderSize {
      get { return this.CalculatePreferredGroupHeaderSize(); }
    }

    System.Drawing.Size IProvideRowLayoutColumnInfo.MinimumSize {
      get { return this.MinimumSize; }
    }

    int IProvideRowLayoutColumnInfo.MinWidth {
      get { return 0; }
    }

    /// <summary>
    /// Starts from the explicit preferred label size. A zero width with a Top or Bottom label takes
    /// the header area's preferred width; a zero height with a Left or Right label takes its
    /// preferred height. A remaining non-positive width falls back to the caption width, and a
    /// non-positive height to the header's height. Both are finally raised to the minimum label
    /// size.
    /// </summary>
    System.Drawing.Size IProvideRowLayoutColumnInfo.PreferredHeaderSize {
      get {
        Size preferredLabelSize = this.RowLayoutGroupInfo.PreferredLabelSize;
        LabelPosition labelPosition = this.RowLayoutGroupInfo.LabelPositionResolved;

        if (preferredLabelSize.Width == 0)
          switch (labelPosition) {
            case LabelPosition.Top:
            case LabelPosition.Bottom:
              preferredLabelSize.Width = this.PreferredHeaderLayoutSize.Width;
              break;
          }

        if (preferredLabelSize.Height == 0)
          switch (labelPosition) {
            case LabelPosition.Left:
            case LabelPosition.Right:
              preferredLabelSize.Height = this.PreferredHeaderLayoutSize.Height;
              break;
          }

        if (preferredLabelSize.Width <= 0)
          preferredLabelSize.Width = this.CalculatePreferredGroupHeaderSize().Width;

        if (preferredLabelSize.Height <= 0) {
          preferredLabelSize.Height = this.Header.Height;
          if (this.Band.CardView && this.Band.AreColumnHeadersInSeparateLayoutArea)
            preferredLabelSize.Height = Math.Max(preferredLabelSize.Height, this.Header.Height);
        }

        Size minimumSize = this.RowLayoutGroupInfo.MinimumLabelSize;

        // make sure we are bigger than the specified minimum
        preferredLabelSize.Width = Math.Max(preferredLabelSize.Width, minimumSize.Width);
        preferredLabelSize.Height = Math.Max(preferredLabelSize.Height, minimumSize.Height);

        return preferredLabelSize;
      }
    }

    System.Drawing.Size IProvideRowLayoutColumnInfo.PreferredSize {
      get {
        // determine the preferred size
        Size preferredCellSize = this.RowLayoutGroupInfo.PreferredCellSize;
        LabelPosition labelPosition = this.RowLayoutGroupInfo.LabelPositionResolved;

        if (preferredCellSize.Width == 0)
          switch (labelPosition) {
            case LabelPosition.Top:
            case LabelPosition.Bottom:
              preferredCellSize.Width = this.PreferredRowLayoutSize.Width;
              break;
            default:
              break;
          }

        if (preferredCellSize.Width <= 0)
          preferredCellSize.Width = this.CalculatePreferredGroupHeaderSize().Width;

        if (preferredCellSize.Height == 0)
          switch (labelPosition) {
            case LabelPosition.Left:
            case LabelPosition.Right:
              preferredCellSize.Height = this.PreferredRowLayoutSize.Height;
              break;
            default:
              break;
          }

        if (preferredCellSize.Height <= 0) {
          preferredCellSize.Height = this.Header.Height;
          if (this.Band.CardView && this.Band.AreColumnHeadersInSeparateLayoutArea)
            preferredCellSize.Height = Math.Max(preferredCellSize.Height, this.Header.Height);
        }

        Size minimumSize = this.RowLayoutGroupInfo.MinimumCellSize;

        // make sure we are bigger than the specified minimum
        preferredCellSize.Width = Math.Max(preferredCellSize.Width, minimumSize.Width);
        preferredCellSize.Height = Math.Max(preferredCellSize.Height, minimumSize.Height);

        return preferredCellSize;
      }
    }

    ILayoutItem IProvideRowLayoutColumnInfo.ResizeLayoutItem {
      get {
        // Chooses the item a resize drag on this group acts on. In the header-area manager, or the
        // cell-area manager when headers share it, it finds an item whose far edge (x plus SpanX,
        // or y plus SpanY in card view) equals the group header's far edge and returns that
        // column. It falls back to the group's cell content.
        UltraGridBand band = this.Band;
        UltraGridBase grid = band.Layout.Grid;

        bool areColumnHeadersInSeparateLayoutArea = band.AreColumnHeadersInSeparateLayoutArea;
        GridBagLayoutManager layoutManager = areColumnHeadersInSeparateLayoutArea
          ? ((IGridDesignInfo)grid).GetHeaderAreaGridBagLayoutManager(band)
          : ((IGridDesignInfo)grid).GetCellAreaGridBagLayoutManager(band);

        IGridBagConstraint headerConstraint = layoutManager.LayoutItems.GetConstraint(this.Header) as IGridBagConstraint;


        if (null == headerConstraint)
          return this.GroupLayoutItemCellContent;

        bool verticalSpan = band.CardView;
        int headerOrigin = verticalSpan
          ? headerConstraint.OriginY + headerConstraint.SpanY
          : headerConstraint.OriginX + headerConstraint.SpanX;

        foreach (ILayoutItem tryItem in layoutManager.LayoutItems) {
          IGridBagConstraint tryConstraint = layoutManager.LayoutItems.GetConstraint(tryItem) as IGridBagConstraint;
          int tryOrigin = verticalSpan
            ? tryConstraint.OriginY + tryConstraint.SpanY
            : tryConstraint.OriginX + tryConstraint.SpanX;

          if (tryOrigin == headerOrigin) {
            ColumnHeader tryHeader = tryItem as ColumnHeader;
            if (null != tryHeader)
              return tryHeader.Column;

            UltraGridColumn tryColumn = tryItem as UltraGridColumn;
            if (null != tryColumn)
              return tryColumn;
          }
        }

        return this.GroupLayoutItemCellContent;
      }
    }
    RowLayoutColumnInfo IProvideRowLayoutColumnInfo.RowLayoutColumnInfo {
      get { return this.RowLayoutGroupInfo; }
    }

    /// <summary>
    /// Copies each child group's computed origin into its layout info. It also records whether this
    /// group positions a cell element (label not LabelOnly) and a label element (label not None).
    /// </summary>
    private void SetCachedLayoutItemDimensions(UltraGridGroup[] groupsArr) {
      this.SetCachedSpans();

      for (int i = 0; i < groupsArr.Length; i++) {
        UltraGridGroup group = groupsArr[i];
        RowLayoutColumnInfo rowLayoutGroupInfo = group.RowLayoutGroupInfo;
        rowLayoutGroupInfo.cachedOriginXResolved = this.layoutItemDimensions[rowLayoutGroupInfo].OriginX;
        rowLayoutGroupInfo.cachedOriginYResolved = this.layoutItemDimensions[rowLayoutGroupInfo].OriginY;
      }

      this.RowLayoutGroupInfo.shouldPositionCellElement = !(LabelPosition.LabelOnly == this.RowLayoutGroupInfo.LabelPositionResolved);
      this.RowLayoutGroupInfo.shouldPositionLabelElement = !(LabelPosition.None == this.RowLayoutGroupInfo.LabelPositionResolved);
    }
    /// <summary>
    /// The group's span in layout cells is the number of columns and rows the helper produced,
    /// extended by the label span on the label's axis. Example: children occupy 3 columns and 2
    /// rows, with a Top label of span 1 → 3 by 3. LabelOnly uses the label span as height and SpanX
    /// as width. Non-positive spans fall back to SpanX/SpanY, then to 1.
    /// </summary>
    private void SetCachedSpans() {
      // The cached spans are used for cell navigation so that the next cell is
      // selected even when this is more than one layout column wide or tall.

      this.RowLayoutGroupInfo.cachedSpanXResolved = this.gridBagLayoutManagerHelper.ColumnWidths.Length;
      this.RowLayoutGroupInfo.cachedSpanYResolved = this.gridBagLayoutManagerHelper.RowHeights.Length;

      switch (this.RowLayoutGroupInfo.LabelPositionResolved) {
        case LabelPosition.Top:
        case LabelPosition.Bottom:
          this.RowLayoutGroupInfo.cachedSpanYResolved += this.RowLayoutGroupInfo.LabelSpan;
          break;
        case LabelPosition.Left:
        case LabelPosition.Right:
          this.RowLayoutGroupInfo.cachedSpanXResolved += this.RowLayoutGroupInfo.LabelSpan;
          break;
        case LabelPosition.LabelOnly:
          this.RowLayoutGroupInfo.cachedSpanYResolved = this.RowLayoutGroupInfo.LabelSpan;
          this.RowLayoutGroupInfo.cachedSpanXResolved = this.RowLayoutGroupInfo.SpanX;
          break;
        case LabelPosition.Default:
        case LabelPosition.None:
        default:
          break;
      }

      // When UseRowLayouts=true, the x,yResolved fields
      // are always set to 0. This is the proper place to 
      // do the resolution. 
      if (this.RowLayoutGroupInfo.cachedSpanXResolved <= 0)
        this.RowLayoutGroupInfo.cachedSpanXResolved = this.RowLayoutGroupInfo.SpanX;

      if (this.RowLayoutGroupInfo.cachedSpanYResolved <= 0)
        this.RowLayoutGroupInfo.cachedSpanYResolved = this.RowLayoutGroupInfo.SpanY;

      if (this.RowLayoutGroupInfo.cachedSpanXResolved <= 0)
        this.RowLayoutGroupInfo.cachedSpanXResolved = 1;

      if (this.RowLayoutGroupInfo.cachedSpanYResolved <= 0)
        this.RowLayoutGroupInfo.cachedSpanYResolved = 1;

      // There should be a guarantee that the cachedSpanResolved properties will never be 0
    }
    #endregion IProvideRowLayoutColumnInfo Members

    #region ILayoutGroup Members

    Hashtable ILayoutGroup.GetResolvedGCs(Hashtable allConstraints) {
      List<ILayoutItem> visibleItems = ((ILayoutGroup)this).GetVisibleLayoutItems();
      // Keep only the visible items that have a non-empty constraint
      // in the all constraints hashtable.
      //
      Hashtable resolvedConstraints = new Hashtable();

      foreach (ILayoutItem visibleItem in visibleItems) {


        GridBagConstraint constraint = (GridBagConstraint)allConstraints[visibleItem];

        if (null != constraint)
          resolvedConstraints[visibleItem] = constraint;
      }

      return resolvedConstraints;
    }

    /// <summary>
    /// Filters the drag manager's visible items down to those whose parent group is this group.
    /// </summary>
    List<ILayoutItem> ILayoutGroup.GetVisibleLayoutItems() {
      IGridDesignInfo gridInfo = this.Band.Layout.Grid;
      ILayoutItem[] filteredItems = gridInfo.GridBagLayoutDragStrategy.GridBagLayoutDragManager.GetVisibleLayoutItems();

      List<ILayoutItem> groupItems = new List<ILayoutItem>();

      foreach (ILayoutItem item in filteredItems) {
        ILayoutChildItem childItem = item as ILayoutChildItem;
        ILayoutGroup parentGroup = childItem.ParentGroup;

        if (this == parentGroup)
          groupItems.Add(item);
      }

      return groupItems;
    }

    ILayoutItem ILayoutGroup.GetLayoutItem() {
      // Requires a full grid control; the cast throws for other grid types.
      UltraGrid grid = (UltraGrid)this.Band.Layout.Grid;
      return ((GridBagLayoutDragManager)grid.gridBagLayoutDragStrategy.GridBagLayoutDragManager).GetLayoutItem((IProvideRowLayoutColumnInfo)this);
    }

    Size ILayoutGroup.LabelSpanSize {
      get { return this.LabelSpanSize; }
    }

    Point ILayoutGroup.OriginToAbsolute(Point clientOrigin, UIElement containerElement) {
      return ConvertOrigin(this, clientOrigin, containerElement, true);
    }

    Point ILayoutGroup.OriginToClient(Point absoluteOrigin, UIElement containerElement) {
      return ConvertOrigin(this, absoluteOrigin, containerElement, false);
    }

    /// <summary>
    /// Adds up the resolved origins of the group and every ancestor, plus label spans on the left
    /// or top where labels take space. It subtracts the total to get client coordinates and adds it
    /// to get absolute ones. Example: group at (2,0) with a Left label span 1, inside a parent at
    /// (0,3) → total (3,3); client (5,5) gives absolute (8,8), and the reverse.
    /// </summary>
    private static Point ConvertOrigin(UltraGridGroup group, Point originalOrigin, UIElement containerElement, bool convertToAbsolute) {
      int originX = 0;
      int originY = 0;

      while (null != group) {
        RowLayoutColumnInfo info = group.RowLayoutGroupInfo;

        originX += info.OriginXResolved;
        originY += info.OriginYResolved;

        if (ShouldIncludeLabelSize(group, containerElement)) {
          switch (info.LabelPositionResolved) {
            case LabelPosition.Left:
              originX += info.LabelSpan;
              break;
            case LabelPosition.Top:
              originY += info.LabelSpan;
              break;
          }
        }

        group = info.ParentGroup;
      }

      if (convertToAbsolute) {
        originX *= -1;
        originY *= -1;
      }

      return new Point(originalOrigin.X - originX, originalOrigin.Y - originY);
    }

    /// <summary>
    /// Labels take space in these coordinates when the container is a header or card label area,
    /// when the band puts the group header in the cell area, or when the drag manager does not keep
    /// headers in a separate area. A missing band, layout, grid or drag manager defaults to
    /// including them.
    /// </summary>
    private static bool ShouldIncludeLabelSize(UltraGridGroup group, UIElement containerElement) {
      if (containerElement is BandHeadersUIElement)
        return true;

      if (containerElement is CardLabelAreaUIElement)
        return true;

      if (UltraGridBand.ShouldAddGroupHeaderToCellArea(group))
        return true;

      UltraGridBand band = group.Band;
      if (null == band)
        return true;

      UltraGridLayout layout = band.Layout;
      if (null == layout)
        return true;

      UltraGrid grid = layout.Grid as UltraGrid;
      if (null == grid || null == grid.gridBagLayoutDragStrategy)
        return true;

      GridBagLayoutDragManager layoutDragManager = grid.gridBagLayoutDragStrategy.GridBagLayoutDragManager as GridBagLayoutDragManager;
      if (null == layoutDragManager)
        return true;

      return !layoutDragManager.AreColumnHeadersInSeparateArea;
    }
    #endregion ILayoutGroup Members

    /// <summary>
    /// Adornment widths are added on every read rather than cached, so changes to buttons or
    /// indicators show up without remeasuring the text.
    /// </summary>
    internal Size CardLabelSize {
      get {
        this.VerifyCardLabelSizeCache();
        Size measureSize = this.cachedCardLabelSize;
        measureSize.Width += this.WidthOfHeaderAdornments;
        return measureSize;
      }
    }
    /// <summary>
    /// Measures the caption for card labels and header heights, and caches the result. A cached
    /// size is reused unless the text wraps or is rotated. Those cases are remeasured only when the
    /// stored header height version differs from the layout's; the flag compares before the version
    /// is stored, so the remeasure happens once per layout change, or after ClearFontCache.
    /// </summary>
    private void VerifyCardLabelSizeCache() {
      this.band.ValidateGroupCardFontCache();

            bool gridHeaderHeightCacheDirty = this.Layout != null && this.verifiedGroupHeaderHeightVersionNumber == this.Layout.GroupHeaderHeightVersionNumber;

            this.verifiedGroupHeaderHeightVersionNumber = this.Layout.GroupHeaderHeightVersionNumber;

            bool shouldWrapText = this.Band != null && this.Band.WrapHeaderTextResolved;

            TextOrientationInfo textOrientation = this.Header.TextOrientationResolved;
            bool hasTextOrientation = textOrientation != null && !object.Equals(textOrientation, TextOrientationInfo.Horizontal);

            bool needsVerify = hasTextOrientation || shouldWrapText;
            if (this.cachedCardLabelSize.IsEmpty == false && !needsVerify)
                return;

            if (gridHeaderHeightCacheDirty & needsVerify)
                return;

      if (this.Layout.Grid == null)
        return;

      AppearanceData appData = new AppearanceData();
      AppearancePropFlags flags = AppearancePropFlags.FontData |
        AppearancePropFlags.FontName | AppearancePropFlags.FontSize;
      this.Header.ResolveAppearance(ref appData, flags);


      String text = this.Header.Caption;
      if (null == text || 0 == text.Length) {
        // An empty caption is measured as a fixed sample text, so the label still gets one line of
        // height.
        text = "Wg";
      }
      // if wrapping the width of the label will be determined by
      // either explicit width times the supplied origin span. additionally,
      // we need to pad this value for the caption border thickness

      HeaderStyle headerAppearance = this.Band.HeaderStyleResolved;

      // The wrap width comes from the cached header rectangle in row layout (Width when empty),
      // the card label width in card view, or otherwise Width plus the row selector extent when
      // the first column is extended. Adornments and border padding (6 themed, 2 otherwise) are
      // subtracted. Example: Width 120, adornments 18, not themed, merged borders, not first →
      // 120−18−2+1 = 101.
      if (shouldWrapText) {
        int measureWidth;
        if (this.Band.UseRowLayoutResolved) {
          measureWidth = this.RowLayoutGroupInfo.CachedItemRectHeader.Width;
          if (measureWidth <= 0)
            measureWidth = this.Width;
        } else if (this.Band.CardView) {
          measureWidth = this.Band.CardLabelWidthResolvedHelper(true);
        } else {
          measureWidth = this.Width;

          if (this.Band.RowSelectorHeaderStyleResolved == RowSelectorHeaderStyle.ExtendFirstColumn && measureWidth > 0)
            measureWidth += this.Header.RowSelectorExtent;
        }
        if (measureWidth > 0) {
          measureWidth -= this.WidthOfHeaderAdornments;

          if (HeaderStyle.XPThemed == headerAppearance)
            measureWidth -= 6;
          else
            measureWidth -= 2;

          // We need to extend the width by a pixel here (if it isn't the first header). Otherwise
          // the text will be a pixel too narrow.
          bool canMergeAdjacentBorders = this.Layout.CanMergeAdjacentBorders(this.Band.BorderStyleHeaderResolved);
          if (canMergeAdjacentBorders && false == this.Header.FirstItem)
            measureWidth++;
        }

        if (measureWidth > 0)
          this.cachedCardLabelSize = this.Layout.CalculateFontSize(ref appData, text, measureWidth, this.Header.TextOrientationResolved);
        else
          this.cachedCardLabelSize = this.Layout.CalculateFontSize(ref appData, text, this.Header.TextOrientationResolved);

        if (!gridHeaderHeightCacheDirty && this.Layout != null)
            this.verifiedGroupHeaderHeightVersionNumber = this.Layout.GroupHeaderHeightVersionNumber;
      } else {
        this.cachedCardLabelSize = this.Layout.CalculateFontSize(ref appData, text, this.Header.TextOrientationResolved);
      }

      // themed captions need additional padding
      if (HeaderStyle.XPThemed == headerAppearance)
        this.cachedCardLabelSize.Width += 7;

      // padding for caption height
      this.cachedCardLabelSize.Height += 2 * this.Band.HeaderBorderThickness;

      // add padding for soft/hard sort indicator
      this.cachedCardLabelSize.Width += SortIndicatorUIElement.SORTIND_WIDTH;

      this.cachedCardLabelSize = this.band.AdjustForTouchMode(this.cachedCardLabelSize);

            // A height change since the previous measurement dirties the grid element, and with
            // wrapping also the row layout, so header and row heights are recomputed.
            if (this.cachedCardLabelSize_Prev.Height != this.cachedCardLabelSize.Height &&
                this.Layout != null)
            {
                // Need to Dirty the Row Layout.
                if (shouldWrapText)
                    this.Band.DirtyRowLayoutCachedInfo();

                this.Layout.DirtyGridElement(true);

            }

            this.cachedCardLabelSize_Prev = this.cachedCardLabelSize;
        }
    /// <summary>
    /// Sum of the header buttons sharing the caption line: swap drop-down, filter icon, summaries
    /// button, and the fixed-header indicator when fixed headers are in use.
    /// </summary>
    private int WidthOfHeaderAdornments {
      get {
        int measureWidth = 0;
        HeaderBase headerBase = this.Header;
        if (null != headerBase) {
          if (headerBase.AllowSwapping) {
            measureWidth += this.band.SwapDropDownButtonWidth;
          }
          if (headerBase.HasFilterIcons) {
            measureWidth += this.band.FilterDropdownButtonWidth;
          }
          if (headerBase.AllowRowSummaries) {
            measureWidth += this.band.RowSummariesButtonWidth;
          }
          if (this.Band.UseFixedHeaders && FixedHeaderIndicator.None != headerBase.FixedHeaderIndicatorResolved) {
            measureWidth += this.FixedHeaderIndicatorWidth;
          }
        }
        return measureWidth;
      }
    }

    internal UltraGridLayout Layout {
      get {
        if (null == this.band) {
          return null;
        }

        return this.band.Layout;
      }
    }

    internal void ClearFontCache() {
      this.ClearFontCache(true);
    }
    /// <summary>
    /// Empties the cached label size and moves the stored header height version off the layout's,
    /// so the next verification remeasures even wrapped or rotated text. With dirtyColMetrics and a
    /// full layout, the grid element and column scroll metrics are dirtied too.
    /// </summary>
    internal void ClearFontCache(bool dirtyColMetrics) {
      this.cachedCardLabelSize = Size.Empty;
      this.verifiedGroupHeaderHeightVersionNumber--;
      if (dirtyColMetrics && null != this.band && null != this.band.Layout && null != this.band.Layout.ColScrollRegions) {
        this.Band.Layout.DirtyGridElement(true);
        this.band.Layout.ColScrollRegions.DirtyMetrics();
      }
    }

    #region FixedHeaderIndicatorWidth

    internal int FixedHeaderIndicatorWidth {
      get {
        UltraGridLayout layout = this.Layout;
        // Without a layout a constant width is returned.
        if (null == layout)
          return 11;

        return layout.FixedHeaderIndicatorWidth;
      }
    }
    #endregion FixedHeaderIndicatorWidth

        /// <summary>
        /// Determines whether a column group can be expanded or collapsed along with its associated columns.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_UltraGridGroup_P_AllowGroupCollapsing")]
        [LocalizedCategory("LC_Appearance")]
        public DefaultableBoolean AllowGroupCollapsing
        {
            get { return this.allowGroupCollapsing; }

            set
            {
                if (value != this.allowGroupCollapsing)
                {
                    // Values outside the enum are rejected with InvalidEnumArgumentException; an
                    // unchanged value is ignored before that check.
                    if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                        throw new InvalidEnumArgumentException("AllowGroupCollapsing", (int)value, typeof(DefaultableBoolean));

                    this.allowGroupCollapsing = value;
                    this.NotifyPropChange(PropertyIds.AllowGroupCollapsing);
                }
            }
        }

        /// <summary>
        /// Used by the property serialization code to determine if the property value should be serialized. 
        /// </summary>
        protected internal bool ShouldSerializeAllowGroupCollapsing()
        {
            // Only non-Default values are persisted.
            return DefaultableBoolean.Default != this.allowGroupCollapsing;
        }

        /// <summary>
        /// Resets the <see cref="UltraGridGroup.AllowGroupCollapsing"/> property to its default value of Default.
        /// </summary>
        public void ResetAllowGroupCollapsing()
        {
            this.AllowGroupCollapsing = DefaultableBoolean.Default;
        }

        internal bool AllowGroupCollapsingResolved
        {
            get
            {
                // The first non-Default setting wins, checked on the group, then the band
                // override, then the layout override. When all are Default the result is false.
                DefaultableBoolean agc = this.AllowGroupCollapsing;

                if (agc != DefaultableBoolean.Default)
                    return agc == DefaultableBoolean.True;

                UltraGridBand band = this.Band;

                if (band != null)
                {
                    if (band.HasOverride)
                    {
                        agc = band.Override.AllowGroupCollapsing;

                        if (agc != DefaultableBoolean.Default)
                            return agc == DefaultableBoolean.True;
                    }

                    UltraGridLayout layout = band.Layout;

                    if (layout != null && layout.HasOverride)
                    {
                        agc = layout.Override.AllowGroupCollapsing;

                        if (agc != DefaultableBoolean.Default)
                            return agc == DefaultableBoolean.True;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Determines whether the target column group is expanded or collapsed.
        /// </summary>
        public bool Expanded
        {
            get { return this.expanded; }

            set
            {
                // Before-events fire first and can veto the change. The state then changes, the
                // width is flagged, the notification is raised, and after-events fire. Without a
                // full grid control, for example with no band, the change applies with no events.
                UltraGrid gridControl = this.GetGrid() as UltraGrid;

                if (this.expanded != value)
                {
                    if (gridControl != null)
                    {
                        // Fire these events before setting this.expanded to the new value. This
                        // way the event can cancel the attempt to expand/collapse the group.
                        // 
                        CancelableGroupEventArgs e = new CancelableGroupEventArgs(this);

                        if (value)
                            gridControl.FireEvent(GridEventIds.BeforeGroupExpanded, e);
                        else
                            gridControl.FireEvent(GridEventIds.BeforeGroupCollapsed, e);

                        if (e.Cancel)
                            return;
                    }

                    this.expanded = value;
                    this.groupWidthNeedsAdjusting = true;
                    this.NotifyPropChange(PropertyIds.GroupExpanded);

                    if (gridControl != null)
                    {
                        GroupEventArgs e = new GroupEventArgs(this);

                        if (value)
                            gridControl.FireEvent(GridEventIds.AfterGroupExpanded, e);
                        else
                            gridControl.FireEvent(GridEventIds.AfterGroupCollapsed, e);
                    }
                }
            }
        }

        /// <summary>
        /// Used by the property serialization code to determine if the property value should be serialized. 
        /// </summary>
        protected bool ShouldSerializeExpanded()
        {
            // Only the collapsed state is persisted, since expanded is the default.
            return false == this.expanded;
        }

        /// <summary>
        /// Resets the <see cref="UltraGridGroup.Expanded"/> property to its default value.
        /// </summary>
        public void ResetExpanded()
        {
            this.Expanded = true;
        }

        private UltraGridBase GetGrid()
        {
            // Returns null instead of throwing when the band or layout is missing.
            if (null == this.band)
                return null;

            UltraGridLayout layout = this.band.Layout;
            if (null == layout)
                return null;

            return layout.Grid;
        }

        /// <summary>
        /// Use this property to hide a column group when its associated parent column group is collapsed.
        /// </summary>
        [LocalizedDescription("LD_UltraGridGroup_P_HiddenWhenParentGroupCollapsed")]
        [LocalizedCategory("LC_Display")]
        public bool HiddenWhenParentGroupCollapsed
        {
            get { return this.hiddenWhenParentGroupCollapsed; }

            set
            {
                if (value != this.hiddenWhenParentGroupCollapsed)
                {
                    this.hiddenWhenParentGroupCollapsed = value;

                    // Since a column group's Hidden property can depend 
                    // on the containing parent column group's expanded state, 
                    // we need to allow the for headers to be changed between 
                    // the fixed and floating areas. if the property has changed,
                    // the verify version should be bumped.
                    //
                    if (null != this.Band)
                        this.Band.BumpFixedHeadersVerifyVersion();

                    this.NotifyPropChange(PropertyIds.HiddenWhenParentGroupCollapsed);
                }
            }
        }

        /// <summary>
        /// Used by the property serialization code to determine if the property value should be serialized. 
        /// </summary>
        protected internal bool ShouldSerializeHiddenWhenParentGroupCollapsed()
        {
            // Only false is persisted, since true is the default.
            return !this.hiddenWhenParentGroupCollapsed;
        }

        /// <summary>
        /// Resets the <see cref="UltraGridGroup.HiddenWhenParentGroupCollapsed"/> property to its default value of true.
        /// </summary>
        public void ResetHiddenWhenParentGroupCollapsed()
        {
            this.HiddenWhenParentGroupCollapsed = true;
        }

        /// <summary>
        /// UltraGridGroupTypeConverter
        /// </summary>
        public sealed class UltraGridGroupTypeConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// CanConvertTo
            /// </summary>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // InstanceDescriptor conversion is what design-time code generation asks for; all
                // others go to the expandable converter.
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// ConvertTo
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // Emits a constructor call: (key, id) when the group has a non-empty key,
                // otherwise (id). The false flag marks the descriptor as incomplete, so the
                // designer serializer also writes the remaining properties.
                if (destinationType == null)
                    throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_20"));

                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
                     value is UltraGridGroup)
                {
                    UltraGridGroup group = (UltraGridGroup)value;
                    System.Reflection.ConstructorInfo ctor;

                    string s = group.Key;
                    bool includeKey = (s != null && s.Length > 0);

                    if (includeKey)
                        ctor = typeof(UltraGridGroup).GetConstructor(new Type[] { typeof(String), typeof(int) });
                    else
                        ctor = typeof(UltraGridGroup).GetConstructor(new Type[] { typeof(int) });

                    if (ctor != null)
                    {
                        if (includeKey)
                            return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] { s, group.InternalID }, false);
                        else
                            return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] { group.InternalID }, false);
                    }
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }


        }
        /// <summary>
        /// Lazy view: each enumeration rescans the band's ordered column headers and yields columns
        /// whose layout parent is this group, so the result follows the current order and
        /// membership.
        /// </summary>
        private class GroupLayoutColumnsEnumerable : IEnumerable<UltraGridColumn> {
          private UltraGridGroup parentGroup;
          public GroupLayoutColumnsEnumerable(UltraGridGroup parentGroup) {
            this.parentGroup = parentGroup;
          }
          #region IEnumerable<UltraGridColumn> Members
          IEnumerator<UltraGridColumn> IEnumerable<UltraGridColumn>.GetEnumerator() {
            if (null != this.parentGroup.Band) {
              foreach (HeaderBase header in this.parentGroup.Band.OrderedColumnHeaders) {
                UltraGridColumn column = header.Column;
                if (null != column && column.RowLayoutColumnInfo.ParentGroup == this.parentGroup) {
                  yield return column;
                }
              }
            }
          }
          #endregion
          #region IEnumerable Members

          /// <summary>
          /// The non-generic enumerator reuses the generic one.
          /// </summary>
          IEnumerator IEnumerable.GetEnumerator() {
            foreach (UltraGridColumn column in (IEnumerable<UltraGridColumn>)this) {
              yield return column;
            }
          }
          #endregion
        }
        /// <summary>
        /// Same lazy scan over the ordered group headers, yielding child groups whose layout parent
        /// is this group.
        /// </summary>
        private class GroupLayoutChildGroupsEnumerable : IEnumerable<UltraGridGroup> {
          private UltraGridGroup parentGroup;

          public GroupLayoutChildGroupsEnumerable(UltraGridGroup parentGroup) {
            this.parentGroup = parentGroup;
          }
          #region IEnumerable<UltraGridGroup> Members

          IEnumerator<UltraGridGroup> IEnumerable<UltraGridGroup>.GetEnumerator() {
            if (null != this.parentGroup.Band) {
              foreach (HeaderBase header in this.parentGroup.Band.OrderedGroupHeaders) {
                UltraGridGroup group = header.Group;
                if (null != group && group.RowLayoutGroupInfo.ParentGroup == this.parentGroup) {
                  yield return group;
                }
              }
            }
          }
          #endregion
          #region IEnumerable Members

          /// <summary>
          /// The non-generic enumerator reuses the generic one.
          /// </summary>
          IEnumerator IEnumerable.GetEnumerator() {
            foreach (UltraGridGroup group in (IEnumerable<UltraGridGroup>)this) {
              yield return group;
            }
          }
          #endregion
        }

        /// <summary>
        /// Provides the layout information for column groups when the <see cref="UltraGridBand.RowLayoutStyle"/> property is set to <see cref="Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout"/>.
        /// </summary>
        [Serializable]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class GroupLayoutInfo : RowLayoutColumnInfo {

          /// <summary>
          /// Ties the info to its group through the base constructor; RowLayoutGroupInfo creates it
          /// on demand.
          /// </summary>
          internal GroupLayoutInfo( UltraGridGroup group) : base(group) { }

          /// <summary>
          /// Deserialization constructor.
          /// </summary>
          protected GroupLayoutInfo(SerializationInfo info, StreamingContext context) : base(info, context) { }

          /// <summary>
          /// The clone is created for the same group and then receives a copy of this info's
          /// settings.
          /// </summary>
          internal override RowLayoutColumnInfo Clone() {
            GroupLayoutInfo clone = new GroupLayoutInfo(this.Group);
            clone.InitializeFrom(this);
            return clone;
          }
        }


    }
}
