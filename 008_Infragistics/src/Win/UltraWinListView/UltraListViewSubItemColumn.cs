namespace Infragistics.Win.UltraWinListView;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

/// <summary>
/// Represents a column object for an <see cref="SubItem"/> for an <see cref="UltraListViewItem"/> in an <see cref="UltraListView"/>.
/// </summary>
[TypeConverter(typeof(UltraListViewSubItemColumn.UltraListViewSubItemColumnTypeConverter))]
[Serializable()]
public class UltraListViewSubItemColumn : UltraListViewColumnBase, ISerializable, IDeserializationCallback
{
    #region Constants
    #endregion //Constants

    #region Variables
    /// <summary>
    /// Null until the column is added to a collection; Control and Index both depend on it and
    /// return null or -1 without it.
    /// </summary>
    private UltraListViewSubItemColumnsCollection parentCollection;

    // AppearanceBase
    private AppearanceHolder subItemAppearanceHolder = null;

    // SubItemTipStyle
    private SubItemTipStyle subItemTipStyle = Infragistics.Win.UltraWinListView.SubItemTipStyle.Default;

    // VisibleInDetailsView
    private DefaultableBoolean visibleInDetailsView = DefaultableBoolean.Default;

    // VisibleInTilesView
    private DefaultableBoolean visibleInTilesView = DefaultableBoolean.Default;

    // VisibleInToolTip
    private DefaultableBoolean visibleInToolTip = DefaultableBoolean.Default;

    // Visible Position
    private int visiblePositionInTilesView = -1;

    // Visible Position
    private int visiblePositionInToolTip = -1;

    /// <summary>
    /// Created on first use of EditorOwner and kept for the life of the column.
    /// </summary>
    private SubItemEditorOwner editorOwner;

    /// <summary>
    /// Last known position in the parent collection; only a hint that Index checks again before
    /// use.
    /// </summary>
    private int cachedIndex;
    #endregion //Variables

    #region Constructor
    /// <summary>
	/// Initializes a new instance of <see cref="UltraListViewSubItemColumn"/>, 
    /// and sets its properties to default values.
	/// </summary>
	public UltraListViewSubItemColumn()
	{
	}

    /// <summary>
    /// Used by the collection when it creates a column, so the column is already bound to its
    /// parent.
    /// </summary>
    internal UltraListViewSubItemColumn(UltraListViewSubItemColumnsCollection parentCollection, string key)
        : base(key)
    {
        // Set the parent collection.
        this.parentCollection = parentCollection;
    }

    /// <summary>
    /// Initializes a new instance of <see cref="UltraListViewSubItemColumn"/> with the specified key.
    /// </summary>
    /// <param name="key">The key to be assosciated with the item.</param>
    [EditorBrowsable(EditorBrowsableState.Never)] // this is for codeDOM
    public UltraListViewSubItemColumn(string key)
        : base()
    {
        // Key is assigned after an empty base constructor, so a column built this way has no
        // parent collection until InitCollection runs.
        this.Key = key;
    }

    #endregion //Constructor

    #region Properties

    #region Public

    #region Control

    /// <summary>
    /// Gets the associated <see cref="UltraListView"/>
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override UltraListView Control
    {
        get
        {
            // A column not yet in a collection has no control, and callers must be ready for null.
            if (this.parentCollection == null)
                return null;

            // The control is always reached through the collection and never stored on the column,
            // so moving the column to another collection changes its Control.
            return this.parentCollection.Control;
        }
    }
    #endregion //Control

    #region EditorOwner

    internal SubItemEditorOwner EditorOwner
    {
        get
        {
            // Lazily created; after that every call returns the same owner instance.
            if ( null == this.editorOwner )
                this.editorOwner = new SubItemEditorOwner( this );

            return this.editorOwner;
        }
    }
    #endregion //EditorOwner

    #region Index
    /// <summary>
    /// Gets the index of the assosciated <see cref="SubItem"/>.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [MergableProperty(false)]
    [LocalizedDescription("LD_P_UltraListViewColumnBase_Index")]
    [LocalizedCategory("LC_Behavior")]
    public int Index
    {
        get
        {
            // Copied to a local so the checks and lookup below all use the same collection
            // reference.
            UltraListViewSubItemColumnsCollection collection = this.parentCollection;

            // -1 means the column is not in any collection.
            if (collection == null)
                return -1;

            // The cached index is used only if it is in range and that slot still holds this
            // column; for example, after an earlier column is removed the cached 3 may point to
            // another column, and the search below runs again.
            if (0 <= this.cachedIndex && this.cachedIndex < collection.Count && collection[this.cachedIndex] == this)
                return this.cachedIndex;

            // A linear search refreshes the cache; it also stores -1 when the column is no longer
            // in the collection, and the range check then rejects it on the next call.
            this.cachedIndex = collection.IndexOf(this);
            return this.cachedIndex;
        }
    }
    #endregion // Index

	#region SubItemAppearance
	/// <summary>
	/// Gets or sets the object that 
	/// controls the default formatting of subitems in a column.
	/// </summary>
	/// <value>Returns an <see cref="Infragistics.Win.AppearanceBase"/> used to format subitem elements.</value>
	/// <seealso cref="UltraListViewSubItemColumn.HasSubItemAppearance"/>
	/// <seealso cref="UltraListViewSubItemColumn.ResetSubItemAppearance"/>
	[LocalizedDescription("UltraListViewSubItemColumn_P_SubItemAppearance")]
	[LocalizedCategory("LC_Appearance")]
	public AppearanceBase SubItemAppearance
	{
		get
		{
			// Lazily create the holder and subscribe once, at creation, so repeated reads never
			// add duplicate handlers.
			if (this.subItemAppearanceHolder == null)
			{
				this.subItemAppearanceHolder = new AppearanceHolder();
				this.subItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// initialize our appearance collection...
			if (this.subItemAppearanceHolder.Collection == null &&
				this.Control != null)
			{
				// The collection is linked on the first access made while a control is reachable,
				// so appearances created before the column joined a collection are linked later.
				this.subItemAppearanceHolder.Collection = this.Control.Appearances;
			}

			// Reading creates the holder as a side effect; HasSubItemAppearance still depends on
			// the holder's own HasAppearance.
			return this.subItemAppearanceHolder.Appearance;
		}

		set
		{
			// Same lazy setup as the getter, because the setter may be the first access.
			if (this.subItemAppearanceHolder == null)
			{
				this.subItemAppearanceHolder = new AppearanceHolder();
				this.subItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// initialize our applearance collection...
			if (this.subItemAppearanceHolder.Collection == null &&
				this.Control != null)
			{
				this.subItemAppearanceHolder.Collection = this.Control.Appearances;
			}

			// Notify only on an actual change, so assigning the same appearance again raises no
			// property change.
			if (value != this.subItemAppearanceHolder.Appearance)
			{
				this.subItemAppearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.SubItemAppearance);
			}
		}
	}
	
	/// <summary>
    /// Gets a value indicating whether the <see cref="UltraListViewSubItemColumn.SubItemAppearance"/> property needs to be serialized.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool HasSubItemAppearance
    {
        // Checks for null first, so asking this never creates the holder.
        get { return this.subItemAppearanceHolder != null && this.subItemAppearanceHolder.HasAppearance; }
    }

    /// <summary>
    /// Returns true if properties need to be serialized.
    /// </summary>
    /// <seealso cref="AppearanceHolder.ShouldSerialize"/>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    protected bool ShouldSerializeSubItemAppearance()
    {
        // The holder may exist with only default settings; then nothing is persisted.
        return this.HasSubItemAppearance && this.subItemAppearanceHolder.ShouldSerialize();
    }

    /// <summary>
    /// Resets the <see cref="UltraListViewSubItemColumn.SubItemAppearance"/> to default, and releases the needed memory.
    /// </summary>
    /// <seealso cref="AppearanceHolder.Reset"/>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public void ResetSubItemAppearance()
    {
        // Skip when nothing was assigned, so resetting an untouched column raises no notification.
        if (this.HasSubItemAppearance)
        {
            this.subItemAppearanceHolder.Reset();
            this.NotifyPropChange(PropertyIds.SubItemAppearance);
        }
    }
	#endregion //SubItemAppearance

    #region SubItemTipStyle
    /// <summary>
    /// Determines whether an <see cref="SubItem"/> is to be displayed in a tooltip on a per subitem basis.
    /// </summary>
    /// <value>An <see cref="UltraWinListView.SubItemTipStyle"/> enumeration value.</value>
    /// <remarks>
    /// <p class="body">
    /// An <see cref="UltraListViewItem"/> can be displayed in a tooltip, provided <see cref="UltraListView.View"/> is not set to <b>Tiles</b>,
    /// the associated <see cref="UltraListViewItem.ToolTipItem"/> is not null and the <see cref="UltraListView.ShowItemToolTips"/> property is enabled.
    /// Instead of displaying all the <see cref="SubItem"/>s of an UltraListViewItem in the tooltip, you can control which subitems the tooltip displays.
    /// Subitems that are not to be displayed in the tooltip display "--".
    /// </p>
    /// </remarks>
    /// <seealso cref="UltraListViewSubItem.Visible"/>
    [LocalizedDescription("UltraListViewSubItemColumn_P_SubItemTipStyle")]
    [LocalizedCategory("LC_Behavior")]
    public SubItemTipStyle SubItemTipStyle
    {
        get
        {
            return this.subItemTipStyle;
        }
        set
        {
            // The guard keeps repeated assignments and resets of an already-default value from
            // raising notifications.
            if (value != this.subItemTipStyle)
            {
                this.subItemTipStyle = value;
                this.NotifyPropChange(PropertyIds.SubItemTipStyle);
            }
        }
    }

    /// <summary>
    /// Returns true if properties need to be serialized.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    protected bool ShouldSerializeSubItemTipStyle()
	{
		// Default is the unset state, and only other values are persisted.
		return this.subItemTipStyle != SubItemTipStyle.Default;
	}

    /// <summary>
    /// Resets the <see cref="UltraListViewSubItemColumn.SubItemTipStyle"/> to default.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public void ResetSubItemTipStyle()
    {
        // Goes through the property so a reset notifies listeners only when the value really
        // changes.
        this.SubItemTipStyle = SubItemTipStyle.Default;
    }
    #endregion //SubItemTipStyle

    #region VisibleInDetailsView
    /// <summary>
    /// Determines whether an <see cref="SubItem"/> of the given Index is to be displayed on a per subitem basis.
    /// </summary>
    /// <value> A <b>DefaultableBoolean</b> value.</value>
    /// <remarks>
    /// <p class="body">When set to <b>True</b>, the <b>Item</b> will drawn in every SubItem in this column.
    /// When set to <b>False</b>, the Item will not be drawn.  When set to <b>Default</b>, the <see cref="UltraListView.ItemVisibility"/> will determine
    /// where the subitems will be drawn in the view.</p>
	/// <p class="note"><b>Note: </b> This property is applicable only for <see cref="UltraListViewSubItem"/>s.</p> 
    /// </remarks>
    [LocalizedDescription("UltraListViewSubItemColumn_P_VisibleInDetailsView")]
    [LocalizedCategory("LC_Behavior")]
    public DefaultableBoolean VisibleInDetailsView
    {
        get
        {
            return this.visibleInDetailsView;
        }

        set
        {
            // Notify only on an actual change.
            if (value != this.visibleInDetailsView)
            {
                // Set the value.
                this.visibleInDetailsView = value;

                this.NotifyPropChange(PropertyIds.VisibleInDetailsView);
            }
        }
    }
    /// <summary>
    /// Returns true if properties need to be serialized.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    protected bool ShouldSerializeVisibleInDetailsView()
    {
        // Default means "defer to the control's setting", and only an explicit True or False is
        // persisted.
        return this.visibleInDetailsView != DefaultableBoolean.Default;
    }
    /// <summary>
    /// Resets the property to its default values.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public void ResetVisibleInDetailsView()
    {
		// Assigned through the property so the change notification fires when needed.
		this.VisibleInDetailsView = DefaultableBoolean.Default;
    }
    #endregion //VisibleInDetailsView

    #region VisibleInTilesView

    /// <summary>
    /// Determines whether an <see cref="SubItem"/> is to be displayed in Tiles view on a per subitem basis.
    /// </summary>
    /// <value> A <b>DefaultableBoolean</b> value.</value>
    /// <remarks>
    /// <p class="body">When set to <b>True</b>, the Item will drawn in the Tiles view regardless of the <b>Item</b> value for <b>ItemVisbilityInTilesView</b>.
    /// when set to <b>False</b>, the subitem will not be drawn regardless of the <b>Item</b> value for <b>ItemVisbilityInTilesView</b>.
	/// and when set to <b>Default</b> the value will be determiend by the <b>Item</b> value for <b>ItemVisbilityInTilesView</b>.</p>
	/// <p class="note"><b>Note: </b> This property is applicable only for <see cref="UltraListViewSubItem"/>s.</p> 
    /// </remarks>
    /// <seealso cref="UltraListViewItem.VisibleInTilesView"/>
    /// <seealso cref="UltraListViewItem.ItemVisibilityInTilesView"/>
	[LocalizedDescription("UltraListViewSubItemColumn_P_VisibleInTilesView")]
	[LocalizedCategory("LC_Behavior")]
	public DefaultableBoolean VisibleInTilesView
    {
        get
        {
            return this.visibleInTilesView;
        }

        set
        {
            // Notify only on an actual change.
            if (value != this.visibleInTilesView)
            {
                // Set the value.
                this.visibleInTilesView = value;

                this.NotifyPropChange(PropertyIds.VisibleInTilesView);
            }
        }
    }

    /// <summary>
    /// Returns true if properties need to be serialized.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    protected bool ShouldSerializeVisibleInTilesView()
    {
        // Only an explicit True or False is persisted; Default defers to the item setting.
        return this.visibleInTilesView != DefaultableBoolean.Default;
    }

    /// <summary>
    /// Resets the property to its default value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public void ResetVisibleInTilesView()
    {
		// Assigned through the property so the change notification fires when needed.
		this.VisibleInTilesView = DefaultableBoolean.Default;
    }
    #endregion //VisibleInTilesView

    #region VisibleInToolTip

    /// <summary>
    /// Determines whether an <see cref="SubItem"/> is to be displayed in a tooltip on a per subitem basis.
    /// </summary>
    /// <value> A <b>DefaultableBoolean</b> value.</value>
    /// <remarks>
    /// <p class="body">When set to <b>True</b>, the subitem will drawn in the tooltipview regardless of the <b>Item</b> value for <see cref="UltraListView.ItemVisibilityInToolTip"/>.
    /// when set to <b>False</b>, the subitem will not be drawn regardless of the <b>Item</b> value for <see cref="UltraListView.ItemVisibilityInToolTip"/>.
    /// and when set to <b>Default</b> the value will be determiend by the <b>Item</b> value for <see cref="UltraListView.ItemVisibilityInToolTip"/>.</p>
	/// <p class="note"><b>Note: </b> This property is applicable only for <see cref="UltraListViewSubItem"/>s.</p> 
	/// </remarks>
	/// <seealso cref="UltraListView.ItemVisibilityInToolTip"/>
	/// <seealso cref="UltraListViewItem.VisibleInToolTip"/>
    /// <seealso cref="UltraListViewItem.ItemVisibilityInToolTip"/>
    [LocalizedDescription("UltraListViewSubItemColumn_P_VisibleInToolTip")]
    [LocalizedCategory("LC_Behavior")]
    public DefaultableBoolean VisibleInToolTip
    {
        get
        {
            return this.visibleInToolTip;
        }

        set
        {
            // Notify only on an actual change.
            if (value != this.visibleInToolTip)
            {
                // Set the value.
                this.visibleInToolTip = value;

                this.NotifyPropChange(PropertyIds.VisibleInToolTip);
            }
        }
    }

    /// <summary>
    /// Returns true if properties need to be serialized.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    protected bool ShouldSerializeVisibleInToolTip()
    {
        // Only an explicit True or False is persisted.
        return this.visibleInToolTip != DefaultableBoolean.Default;
    }

    /// <summary>
    /// Resets the property to its default value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public void ResetVisibleInToolTip()
    {
		// Assigned through the property so the change notification fires when needed.
		this.VisibleInToolTip = DefaultableBoolean.Default;
    }
    #endregion //VisibleInToolTip

    #region VisiblePositionInTilesView
    /// <summary>
    /// Gets or sets the position in which the <see cref="SubItem"/> is to be drawn in Tiles view.
    /// </summary>
    /// <value> An integer representing the position.</value>
    /// <remarks>
	/// <p class="note"><b>Note: </b> This property is applicable only for <see cref="UltraListViewSubItem"/>s.</p> 
	/// </remarks>
	/// <seealso cref="UltraListViewItem.VisibilityInTilesView"/> 
    [LocalizedDescription("UltraListViewSubItemColumn_P_VisiblePositionInTilesView")]
    [LocalizedCategory("LC_Behavior")]
    public int VisiblePositionInTilesView
    {
        get
        {
            return this.visiblePositionInTilesView;
        }

        set
        {
            // Any integer is accepted without range checks; -1 is the unset value.
            if (value != this.visiblePositionInTilesView)
            {
                // Set the value
                this.visiblePositionInTilesView = value;

                this.NotifyPropChange(PropertyIds.VisiblePositionInTilesView);
            }
        }
    }

    /// <summary>
    /// Returns true if properties need to be serialized.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    protected bool ShouldSerializeVisiblePositionInTilesView()
    {
        // -1 is the default, so for example a value of 0 is persisted and a value of -1 is not.
        return this.visiblePositionInTilesView != -1;
    }

    /// <summary>
    /// Resets the property to its default values.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public void ResetVisiblePositionInTilesView()
    {
        // Restores the -1 unset value through the property so listeners are notified.
        this.VisiblePositionInTilesView = -1;
    }
    #endregion //VisiblePositionInTilesView

    #region VisiblePositionInToolTip
    /// <summary>
    /// Gets or sets the position in which the <see cref="SubItem"/> is to be drawn in tooltip.
    /// </summary>
    /// <remarks>
	/// <p class="note"><b>Note: </b> This property is applicable only for <see cref="UltraListViewSubItem"/>s.</p> 
	/// </remarks>
	/// <seealso cref="UltraListViewItem.VisiblePositionInToolTip"/> 
    [LocalizedDescription("UltraListViewSubItemColumn_P_VisiblePositionInToolTip")]
    [LocalizedCategory("LC_Behavior")]
    public int VisiblePositionInToolTip
    {
        get
        {
            return this.visiblePositionInToolTip;
        }

        set
        {
            // Compares against the property rather than the field; they return the same value
            // here.
            if (value != this.VisiblePositionInToolTip)
            {
                // Set the value
                this.visiblePositionInToolTip = value;

                this.NotifyPropChange(PropertyIds.VisiblePositionInToolTip);
            }
        }
    }

    /// <summary>
    /// Returns true if properties need to be serialized.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    protected bool ShouldSerializeVisiblePositionInToolTip()
    {
        // -1 is the unset value and is not persisted.
        return this.VisiblePositionInToolTip != -1;
    }

    /// <summary>
    /// Resets the property to its default values.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public void ResetVisiblePositionInToolTip()
    {
        // Restores the -1 unset value through the property.
        this.VisiblePositionInToolTip = -1;
    }
    #endregion //VisiblePositionInToolTip    

    #region Reset
    /// <summary>
    /// Resets properties to their default values.
    /// </summary>
    public override void Reset()
    {
        // Each Reset call below notifies listeners only if its value was non-default, so a column
        // already at its defaults raises no notifications.
        base.Reset();

        this.ResetSubItemAppearance();
		this.ResetSubItemTipStyle();
		this.ResetVisibleInDetailsView();
		this.ResetVisibleInTilesView();
		this.ResetVisiblePositionInTilesView();
		this.ResetVisibleInToolTip();
		this.ResetVisiblePositionInToolTip();
	}
	#endregion // Reset

	#region ShouldSerialize
	/// <summary>
	/// Returns true if properties need to be serialized.
	/// </summary>
	/// <returns>True, if any of the properties need to be serialized, otherwise false.</returns>
	public override bool ShouldSerialize()
	{
		// Short-circuits on the first property with a non-default value; the order only affects
		// how much gets checked.
		return base.ShouldSerialize() ||
			this.ShouldSerializeSubItemAppearance() ||
			this.ShouldSerializeSubItemTipStyle() ||
			this.ShouldSerializeVisibleInDetailsView() ||
			this.ShouldSerializeVisibleInTilesView() ||
			this.ShouldSerializeVisiblePositionInTilesView() ||
			this.ShouldSerializeVisibleInToolTip() ||
            this.ShouldSerializeVisiblePositionInToolTip();
	}
	#endregion // ShouldSerialize


    #endregion //Public

    #region Private

    #region OnSubObjectPropChanged
    /// <summary>
    /// Handles when the property of a sub object has been modified.
    /// </summary>
    /// <param name="propChange">Specifies the source of the notification, the property that was changed and the details of the change.</param>		
    /// <seealso cref="PropChangeInfo"/>
    /// <seealso cref="PropertyChangedNotifier"/>		
    protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
    {
        // Unused marks "nothing to forward".
        PropertyIds propId = PropertyIds.Unused;

        // determine what object was modified, and what needs to be notified
        if (propChange.Source is AppearanceBase &&
            this.HasSubItemAppearance &&
            propChange.Source == this.subItemAppearanceHolder.RootAppearance)
        {
            // A change inside our own root appearance is reported as a SubItemAppearance change on
            // this column.
            propId = PropertyIds.SubItemAppearance;
        }
        else if (propChange.PropId is PropertyIds)
        {
            // Other changes that carry a PropertyIds id are forwarded as they are.
            propId = (PropertyIds)propChange.PropId;
        }

        // if we were able to determine what object changed, then notify property change.
        if (propId != PropertyIds.Unused)
        {
            // The original change info goes along so listeners can follow the nested chain.
            this.NotifyPropChange(propId, propChange);
        }

        // The base handler runs for every change, forwarded or not.
        base.OnSubObjectPropChanged(propChange);
    }
    #endregion // OnSubObjectPropChanged

    #region InitCollection

    /// <summary>
    /// Binds a column made without a parent, for example through the key constructor or
    /// deserialization, and then builds its value list.
    /// </summary>
    internal void InitCollection(UltraListViewSubItemColumnsCollection parentCollection)
	{
        //initialize the parentCollection
        this.parentCollection = parentCollection;

        // The parent must be set first, because Control, and so anything InitializeValueList uses
        // through it, is resolved through the parent collection.
        this.InitializeValueList();
    }
	#endregion // InitCollection
    #endregion Private

    #endregion //Methods

    #region ISerializable Members

    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // Every property is written only when it differs from its default, so the reader must
        // treat a missing entry as that default.
        base.GetObjectData(info, context);

        if (this.ShouldSerializeSubItemAppearance())
            Utils.SerializeProperty(info, "SubItemAppearance", this.subItemAppearanceHolder);

        if (this.ShouldSerializeSubItemTipStyle())
            Utils.SerializeProperty(info, "SubItemTipStyle", this.subItemTipStyle);

        if (this.ShouldSerializeVisibleInDetailsView())
            Utils.SerializeProperty(info, "VisibleInDetailsView", this.visibleInDetailsView);

        if (this.ShouldSerializeVisibleInTilesView())
            Utils.SerializeProperty(info, "VisibleInTilesView", this.visibleInTilesView);

        if (this.ShouldSerializeVisiblePositionInTilesView())
            Utils.SerializeProperty(info, "VisiblePositionInTilesView", this.visiblePositionInTilesView);

        if (this.ShouldSerializeVisibleInToolTip())
            Utils.SerializeProperty(info, "VisibleInToolTip", this.visibleInToolTip);

        if (this.ShouldSerializeVisiblePositionInToolTip())
            Utils.SerializeProperty(info, "VisiblePositionInToolTip", this.visiblePositionInToolTip);
    }

    /// <summary>
    /// Initializes a new instance of <see cref="UltraListViewSubItemColumn"/>
    /// </summary>
    /// <param name="info">The data needed to serialize or deserialize an object.</param>
    /// <param name="context">Context for the serialization.</param>
    protected UltraListViewSubItemColumn( SerializationInfo info, StreamingContext context) 
		: 
		base(info, context)
	{
        // Enumerate through the serialized values
        // Do NOT use a foreach loop to enumerate through a serialization info enumerator!
        // All access to the calls to info.GetValue must be within the loop.
        //
        SerializationInfoEnumerator e = info.GetEnumerator();

        // Entries are matched by name; a missing entry leaves the field initializer's default and
        // an unknown name is ignored.
        while (e.MoveNext())
        {
          SerializationEntry entry = e.Current;

          switch (entry.Name)
          {
            case "SubItemAppearance":
              // The holder is not subscribed here; OnDeserialization does that once the graph is
              // complete.
              this.subItemAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
              break;
            case "SubItemTipStyle":
              // The current field value is passed in, so a failed read keeps the default.
              this.subItemTipStyle = (SubItemTipStyle)Utils.DeserializeProperty(entry, typeof(SubItemTipStyle), this.subItemTipStyle);
              break;
            case "VisibleInDetailsView":
              this.visibleInDetailsView = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.visibleInDetailsView);
              break;
            case "VisibleInTilesView":
              this.visibleInTilesView = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.visibleInTilesView);
              break;
            case "VisiblePositionInTilesView":
              this.visiblePositionInTilesView = (int)Utils.DeserializeProperty(entry, typeof(int), this.visiblePositionInTilesView);
              break;
            case "VisibleInToolTip":
              this.visibleInToolTip = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.visibleInToolTip);
              break;
            case "VisiblePositionInToolTip":
              this.visiblePositionInToolTip = (int)Utils.DeserializeProperty(entry, typeof(int), this.visiblePositionInToolTip);
              break;
          }
        }
    }

    /// <summary>
    /// Called when the deserialization of the object graph has been completed.
    /// </summary>
    /// <param name="sender">The source of the deserialization event.</param>
    void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
    {
        // Subscribes only after the whole graph is restored, because the holder may still be
        // incomplete while the constructor runs.
        if (this.subItemAppearanceHolder != null)
            this.subItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

        // The base callback runs after the holder is hooked up.
        base.OnDeserialization(sender);
    }

    /// <summary>
    /// Called when the object is being disposed.
    /// </summary>
    protected override void OnDispose()
    {
        // Unhook first so a disposed column gets no more appearance notifications and the holder
        // no longer refers back to it.
        if (this.subItemAppearanceHolder != null)
        {
            this.subItemAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            this.subItemAppearanceHolder = null;
        }

        // The base cleanup runs after this class's own cleanup.
        base.OnDispose();
    }

    #endregion

    #region UltraListViewSubItemColumnTypeConverter

    /// <summary>
    /// Converter for the <see cref="UltraListViewSubItemColumn"/> class.
    /// </summary>
    public sealed class UltraListViewSubItemColumnTypeConverter : ExpandableObjectConverter
    {
        #region CanConvertTo

        /// <summary>
        /// Determines whether this <see cref="TypeConverter"/> can convert an object to the given destination type using the context.
        /// </summary>
        /// <param name="context"><see cref="ITypeDescriptorContext"/> for this operation.</param>
        /// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
        /// <returns>A <see cref="Boolean"/> indicating if conversion is possible.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Claiming InstanceDescriptor support lets the designer generate constructor code for
            // a column instead of skipping it.
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        #endregion CanConvertTo

        #region ConvertTo

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context"><see cref="ITypeDescriptorContext"/> for this operation.</param>
        /// <param name="culture"><see cref="CultureInfo"/> to use, if applicable.</param>
        /// <param name="value">The <see cref="Object"/> to convert.</param>
        /// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
        /// <returns>The converted <see cref="Object"/></returns> 
        public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == null )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_13") );

			// Only columns get an InstanceDescriptor; every other value or target type falls
			// through to the base converter.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
				value is UltraListViewSubItemColumn)
			{
				// first see if we can serialize by key...
				System.Reflection.ConstructorInfo ctor = value.GetType().GetConstructor(new Type[] { typeof(string) });

				// A subclass without a public (string) constructor gets null here and falls back
				// to the base conversion.
				if (ctor != null)
				{
					UltraListViewSubItemColumn item = (UltraListViewSubItemColumn)value;
					// The final false marks the description as incomplete, so the designer also
					// writes code for the remaining non-default properties after constructing the
					// column from its key.
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] { item.Key }, false);
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
        #endregion ConvertTo

	}
	#endregion UltraListViewSubItemColumnTypeConverter
}
