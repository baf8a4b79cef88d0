namespace Infragistics.Win.UltraWinListView;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

/// <summary>
/// Represents the main column, which displays the <see cref="UltraListViewItem"/>s in an <see cref="UltraListView"/>.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
[Serializable()]
public class UltraListViewMainColumn : UltraListViewColumnBase, ISerializable, IDeserializationCallback
{
    #region Constants
    #endregion Constants

    #region Variables
    /// <summary>
    /// Set only by the internal constructor or InitControl; stays null for an instance made with
    /// the public parameterless constructor until InitControl runs, so Control may return null.
    /// </summary>
    private UltraListView control;

    /// <summary>
    /// Created lazily on first access to ItemAppearance, so a column that never touches its
    /// appearance allocates nothing and HasItemAppearance stays false.
    /// </summary>
    private AppearanceHolder itemAppearanceHolder = null;
    #endregion Variables

    #region Constructor
    /// <summary>
	/// Initializes a new instance of <see cref="UltraListViewMainColumn"/>, 
	/// </summary>
	public UltraListViewMainColumn()
	{
	}
    /// <summary>
    /// Used when the control creates its own main column, so Control is valid right away without a
    /// later InitControl call.
    /// </summary>
    internal UltraListViewMainColumn(string key, UltraListView control) : base(key)
    {
        this.control = control;
    }

    #endregion //Constructor

    #region Properties

    #region Public

    #region Control

    /// <summary>
    /// Gets the associated <see cref="UltraListView"/>
    /// </summary>
    [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
    public override UltraListView Control
    {
        get { return this.control; }
    }

    #endregion //Control

    #region ItemAppearance
    /// <summary>
    /// Gets or sets the object that controls the default formatting of <see cref="UltraListViewItem"/>s in the column.
    /// </summary>
    /// <value>The item appearance.</value>
    [LocalizedDescription("UltraListViewMainColumn_P_ItemAppearance")]
    [LocalizedCategory("LC_Appearance")]
    public AppearanceBase ItemAppearance
    {
        get
        {
            // Lazily create the holder and subscribe once, here at creation, so later reads never
            // add a second handler to the same holder.
            if (this.itemAppearanceHolder == null)
            {
                this.itemAppearanceHolder = new AppearanceHolder();
                this.itemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // initialize our appearance collection...
            if (this.itemAppearanceHolder.Collection == null &&
                this.Control != null)
            {
                // The collection is attached on first access after a control exists, so an
                // appearance requested before the column is bound gets linked to the control's
                // shared appearances on a later access.
                this.itemAppearanceHolder.Collection = this.Control.Appearances;
            }

            // Reading this property creates the holder as a side effect, but HasItemAppearance
            // depends on the holder's own HasAppearance and not just on the holder existing.
            return this.itemAppearanceHolder.Appearance;
        }

        set
        {
            // Same lazy setup as the getter, because the setter may be the first access after
            // construction or deserialization.
            if (this.itemAppearanceHolder == null)
            {
                this.itemAppearanceHolder = new AppearanceHolder();
                this.itemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // initialize our applearance collection...
            if (this.itemAppearanceHolder.Collection == null &&
                this.Control != null)
            {
                this.itemAppearanceHolder.Collection = this.Control.Appearances;
            }

            // Notify only on an actual change so that assigning the same appearance again raises
            // no property change.
            if (value != this.itemAppearanceHolder.Appearance)
            {
                this.itemAppearanceHolder.Appearance = value;
                this.NotifyPropChange(PropertyIds.ItemAppearance);
            }
        }
    }
	
	/// <summary>
    /// Gets a value indicating whether the <see cref="UltraListViewMainColumn.ItemAppearance"/> property needs to be serialized.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool HasItemAppearance
    {
        // Checks the holder for null first, so this never creates the holder the way the
        // ItemAppearance getter does.
        get { return this.itemAppearanceHolder != null && this.itemAppearanceHolder.HasAppearance; }
    }

    /// <summary>
    /// Returns true if properties need to be serialized.
    /// </summary>
    /// <seealso cref="AppearanceHolder.ShouldSerialize"/>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    protected bool ShouldSerializeItemAppearance()
    {
        // Both checks are needed; the holder may exist and hold an appearance whose settings are
        // all at their defaults, and then nothing is written.
        return this.HasItemAppearance && this.itemAppearanceHolder.ShouldSerialize();
    }

    /// <summary>
    /// Resets the <see cref="UltraListViewMainColumn.ItemAppearance"/> to default, and releases the needed memory.
    /// </summary>
    /// <seealso cref="AppearanceHolder.Reset"/>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public void ResetItemAppearance()
    {
        // Skip when no appearance was ever assigned, so a reset on an untouched column raises no
        // notification.
        if (this.HasItemAppearance)
        {
            this.itemAppearanceHolder.Reset();
            this.NotifyPropChange(PropertyIds.ItemAppearance);
        }
    }
	#endregion ItemAppearance
	    
	#endregion Public

	#region Private
	#endregion Private 

	#endregion Properties

	#region Methods

	#region Public

        #region Reset
    
        /// <summary>
        /// Resets properties to their default values.
        /// </summary>
        public override void Reset()
        {
            // Base properties are reset first, then this class's own appearance; each reset raises
            // its own notification only when something changed.
            base.Reset();
            
            this.ResetItemAppearance();
        }
    
        #endregion Reset

        #region ShouldSerialize
        /// <summary>
        /// Returns true if properties need to be serialized.
        /// </summary>
        /// <returns>True, if any of the properties need to be serialized, otherwise false.</returns>
        public override bool ShouldSerialize()
        {
            // Short-circuits: once the base reports pending values, the appearance holder is not
            // asked.
            return base.ShouldSerialize() || this.ShouldSerializeItemAppearance();
        }
        #endregion ShouldSerialize

    #endregion //Public

	#region Private

    #region OnSubObjectPropChanged
    /// <summary>
    /// Handles when the property of a sub object has been modified.
    /// </summary>
    /// <param name="propChange">Specifies the source of the notification, the property that was changed and the details of the change.</param>		
    /// <seealso cref="PropChangeInfo"/>
    /// <seealso cref="IPropertyChangedNotifier"/>		
    protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
    {
        // Unused marks "nothing to forward"; it stays that way when the source is neither our root
        // appearance nor carries a PropertyIds value.
        PropertyIds propId = PropertyIds.Unused;

        // determine what object was modified, and what needs to be notified
        if (propChange.Source is AppearanceBase &&
            this.HasItemAppearance &&
            propChange.Source == this.itemAppearanceHolder.RootAppearance)
        {
            // A change inside our own root appearance is reported upward as an ItemAppearance
            // change, so listeners see which column property was affected rather than the raw
            // appearance property.
            propId = PropertyIds.ItemAppearance;
        }
        else if (propChange.PropId is PropertyIds)
        {
            // Any other change that already carries a PropertyIds id is forwarded with that id
            // unchanged.
            propId = (PropertyIds)propChange.PropId;
        }

        // if we were able to determine what object changed, then notify property change.
        if (propId != PropertyIds.Unused)
        {
            // The original change info is passed along so listeners can walk the full chain of the
            // nested change.
            this.NotifyPropChange(propId, propChange);
        }

        // The base handler runs for every change, including ones not forwarded here.
        base.OnSubObjectPropChanged(propChange);
    }
    #endregion // OnSubObjectPropChanged

    #region InitControl

    /// <summary>
    /// Binds the column to a control after it was created without one, for example by the designer
    /// or by deserialization, and then builds its value list.
    /// </summary>
    internal void InitControl(UltraListView control)
	{
        // The control must be set before InitializeValueList, which may rely on Control being
        // available.
        this.control = control;

        this.InitializeValueList();
    }

	#endregion // InitControl

    #region ToString
    /// <summary>
    /// Returns a string representation of this object. 
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        // Shows the resolved header text, so designers and debugging views show the caption rather
        // than the type name.
        return this.TextResolved;
    }
    #endregion // ToString

	#endregion Private

	#endregion // Methods

    #region ISerializable Members

    /// <summary>
    /// Only the appearance is written here, and only when it holds non-default values; the base
    /// writes its own properties first.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // Calls the base first so both classes' entries go into the same SerializationInfo.
        base.GetObjectData(info, context);

        if (this.ShouldSerializeItemAppearance())
            Utils.SerializeProperty(info, "ItemAppearance", this.itemAppearanceHolder);
    }

    /// <summary>
    /// Initializes a new instance of <see cref="UltraListViewMainColumn"/>
    /// </summary>
    /// <param name="info">The data needed to serialize or deserialize an object.</param>
    /// <param name="context">Context for the serialization.</param>
    protected UltraListViewMainColumn(SerializationInfo info, StreamingContext context)
		:
		base(info, context)
	{
        // Enumerate through the serialized values
        // Do NOT use a foreach loop to enumerate through a serialization info enumerator!
        // All access to the calls to info.GetValue must be within the loop.
        //
        SerializationInfoEnumerator e = info.GetEnumerator();

        // The entries are walked by name, so a missing or unknown entry is skipped and its field
        // keeps its default.
        while (e.MoveNext())
        {
          SerializationEntry entry = e.Current;
          switch (entry.Name)
          {
            case "ItemAppearance":
              // The restored holder has no change subscription yet; that is attached in
              // OnDeserialization once the whole graph is complete.
              this.itemAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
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
        // Subscribes only after the graph is complete, because the holder read in the constructor
        // may not be fully restored then.
        if (this.itemAppearanceHolder != null)
            this.itemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

        // The base callback runs after the holder is hooked up.
        base.OnDeserialization(sender);
    }

    /// <summary>
    /// Called when the object is being disposed.
    /// </summary>
    protected override void OnDispose()
    {
        // Unhooks the handler so the holder no longer holds a reference back to this disposed
        // column, then drops the holder.
        if (this.itemAppearanceHolder != null)
        {
            this.itemAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            this.itemAppearanceHolder = null;
        }

        // The base runs last, after this class's own cleanup.
        base.OnDispose();
    }

    #endregion
}
