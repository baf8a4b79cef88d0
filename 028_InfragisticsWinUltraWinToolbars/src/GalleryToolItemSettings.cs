/*
 * Stores the appearance and layout settings for gallery items: six appearance holders, plus text
 * placement, selection display style, image area size and image padding. Its owner is a gallery
 * tool, an item group or an item. The appearance accessors create each holder lazily, subscribe it
 * to SubObjectPropChangeHandler and bind it to the toolbars manager's appearance collection, which
 * is found by walking from the owner to its gallery tool. OnSubObjectPropChanged turns a change
 * inside a holder's root appearance into a property change with the matching id. Serialization
 * writes only values that are set, and after the deserialization constructor, OnDeserialization
 * must run to subscribe and bind the restored holders. The static Resolve methods read a value
 * from the item, then its group, then the tool, and fall back to a fixed value when none of them
 * sets it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Contains the appearances and layout settings applied to the items of a gallery. The settings of an item
    /// override those of its group, which override those of the <see cref="PopupGalleryTool"/>.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class GalleryToolItemSettings : SubObjectBase, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback
    {
        #region Private Members

        /// <summary>
        /// Expected to be a PopupGalleryTool, a GalleryToolItemGroup or a GalleryToolItem.
        /// </summary>
        private object owner;
        /// <summary>
        /// Stays null until the Appearance getter or setter, or the deserialization constructor,
        /// creates it. HasAppearance treats a null holder the same as a holder with no appearance
        /// assigned.
        /// </summary>
        private AppearanceHolder appearanceHolder;
        /// <summary>
        /// The next five holders follow the same lazy pattern as appearanceHolder. Holders lists
        /// all six in the order declared here, and OnSubObjectPropChanged tests them in that same
        /// order.
        /// </summary>
        private AppearanceHolder hotTrackAppearanceHolder;
        private AppearanceHolder hotTrackSelectedAppearanceHolder;
        private AppearanceHolder selectedAppearanceHolder;
        private AppearanceHolder pressedAppearanceHolder;
        private AppearanceHolder imageHighlightAppearanceHolder;

        /// <summary>
        /// Default means unset at this level. ShouldSerializeTextPlacement is then false, and
        /// ResolveTextPlacement moves on to the next level in the chain.
        /// </summary>
        private TextPlacement textPlacement = TextPlacement.Default;
        /// <summary>
        /// Default means unset at this level, so ResolveSelectionDisplayStyle looks further up the
        /// chain.
        /// </summary>
        private SelectionDisplayStyle selectionDisplayStyle = SelectionDisplayStyle.Default;
        /// <summary>
        /// Size.Empty means unset. Size.IsEmpty is true only when both width and height are zero,
        /// so a size of 0x16 counts as set.
        /// </summary>
        private Size imageAreaSize = Size.Empty;
        /// <summary>
        /// Has no initializer, so it starts null, and null is how ShouldSerializeImagePadding and
        /// ResolveImagePadding recognise it as unset.
        /// </summary>
        private Margins imagePadding;

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="GalleryToolItemSettings"/>
        /// </summary>
        /// <param name="owner">The object that owns the settings.</param>
        public GalleryToolItemSettings(object owner)
        {
            // Only the owner is stored here. No holder exists until an appearance property is
            // first read or written, so a new instance reports nothing as set.
            this.Initialize(owner);
        }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        protected GalleryToolItemSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            // Walks every entry in the stream rather than asking for each name. Names the switch
            // does not know are ignored, and absent names leave the field initializer values in
            // place. This constructor never calls Initialize, so owner stays null and
            // ToolbarsManager returns null until someone calls Initialize.
            System.Runtime.Serialization.SerializationInfoEnumerator serEnum = info.GetEnumerator();

            while ( serEnum.MoveNext() )
            {
                System.Runtime.Serialization.SerializationEntry entry = serEnum.Current;

                switch (entry.Name)
                {
                    case "Appearance":
                        // Holders restored here are neither subscribed to SubObjectPropChanged nor
                        // bound to a collection yet; OnDeserialization does both once the whole
                        // graph is built.
                        this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
                        break;
                    case "HotTrackAppearance":
                        this.hotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
                        break;
                    case "HotTrackSelectedAppearance":
                        this.hotTrackSelectedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
                        break;
                    case "SelectedAppearance":
                        this.selectedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
                        break;
                    case "PressedAppearance":
                        this.pressedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
                        break;
                    case "ImageHighlightAppearance":
                        this.imageHighlightAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
                        break;
                    case "TextPlacement":
                        // The enum fields pass their field default as the third argument, matching
                        // the value that means unset.
                        this.textPlacement = (TextPlacement)Utils.DeserializeProperty( entry, typeof( TextPlacement ), TextPlacement.Default );
                        break;
                    case "SelectionDisplayStyle":
                        this.selectionDisplayStyle = (SelectionDisplayStyle)Utils.DeserializeProperty( entry, typeof( SelectionDisplayStyle ), SelectionDisplayStyle.Default );
                        break;
                    case "ImageAreaSize":
                        // An ImageAreaSize entry exists only when the size was non-empty, because
                        // GetObjectData writes it only in that case.
                        this.imageAreaSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), Size.Empty );
                        break;
                    case "ImagePadding":
                        // Null here matches the unset state of imagePadding.
                        this.imagePadding = (Margins)Utils.DeserializeProperty( entry, typeof( Margins ), null );
                        break;
                    case "Tag":
                        // Tag is handed to DeserializeTag, the counterpart of the SerializeTag
                        // call at the end of GetObjectData.
                        this.DeserializeTag( entry );
                        break;
                }
            }
        }

        #endregion //Constructor

        #region ISerializable Members

        /// <summary>
        /// The explicit interface method only forwards to the protected virtual GetObjectData, so a
        /// derived class can change what is written by overriding that method.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            this.GetObjectData( info, context );
        }

        /// <summary>
        /// Runs after deserialization has built the object graph, so the holders created by the
        /// constructor already exist when their handlers are attached.
        /// </summary>
        void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
        {
            // The deserialization constructor does not subscribe to the holders, so it is done here.
            UltraToolbarsManager tm = this.ToolbarsManager;

            // Holders yields a null entry for every appearance absent from the stream; those are
            // skipped.
            foreach ( AppearanceHolder holder in this.Holders )
            {
                if ( holder == null )
                    continue;

                // Subscribing here lets changes inside a restored appearance reach
                // OnSubObjectPropChanged, just as they do for holders the property accessors
                // create.
                holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                // tm is null while owner is unset, as it is straight after the deserialization
                // constructor. The holder then keeps no collection here, but every later access
                // through an appearance property calls SetAppearanceHolderCollection again.
                if ( tm != null )
                    holder.Collection = tm.Appearances;
            }
        }

        #endregion //ISerializable Members

        #region Base class overrides

        #region OnDispose

        /// <summary>
        /// Called when the subobject is about to be disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // Handlers are removed before the fields are cleared below; once the references are
            // nulled, the subscriptions could no longer be removed from here.
            foreach ( AppearanceHolder holder in this.Holders )
            {
                if ( holder != null )
                    holder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            }

            this.appearanceHolder = null;
            this.hotTrackAppearanceHolder = null;
            this.hotTrackSelectedAppearanceHolder = null;
            this.selectedAppearanceHolder = null;
            this.pressedAppearanceHolder = null;
            this.imageHighlightAppearanceHolder = null;
            // Clearing the owner makes ToolbarsManager return null from now on.
            this.owner = null;

            // The base class's own disposal runs last, after this class has released its holders.
            base.OnDispose();
        }
        #endregion //OnDispose

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a sub-object notifies its property has changed.
        /// </summary>
        /// <param name="propChange">Change notification details</param>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
        {
            // Each branch first checks the Has flag, which also rules out a null holder, before
            // comparing the holder's RootAppearance with the source. The first match ends the
            // chain, so an appearance object assigned to two of these properties raises only the
            // id that comes first in this order. A source that matches no holder raises nothing.
            if (this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange( PropertyIds.Appearance, propChange );
            else if (this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange( PropertyIds.HotTrackAppearance, propChange );
            else if (this.HasHotTrackSelectedAppearance && this.hotTrackSelectedAppearanceHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange( PropertyIds.HotTrackSelectedAppearance, propChange );
            else if (this.HasSelectedAppearance && this.selectedAppearanceHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange( PropertyIds.SelectedAppearance, propChange );
            else if (this.HasPressedAppearance && this.pressedAppearanceHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange( PropertyIds.PressedAppearance, propChange );
            else if (this.HasImageHighlightAppearance && this.imageHighlightAppearanceHolder.RootAppearance == propChange.Source)
                this.NotifyPropChange( PropertyIds.ImageHighlightAppearance, propChange );
        }
        #endregion //OnSubObjectPropChanged

        #region ToString

        /// <summary>
        /// Returns a string containing the number of set properties.
        /// </summary>
        /// <returns>A string</returns>
        public override string ToString( )
        {
            // Counts the same eleven checks that GetObjectData uses, so the count equals the
            // number of values that would be serialized. For example, with Appearance and
            // TextPlacement set the result is "2 Properties Modified".
            int totalSet = 0;

            if (this.ShouldSerializeAppearance())
                totalSet++;

            if (this.ShouldSerializeHotTrackAppearance())
                totalSet++;

            if (this.ShouldSerializeHotTrackSelectedAppearance())
                totalSet++;

            if (this.ShouldSerializeSelectedAppearance())
                totalSet++;

            if (this.ShouldSerializePressedAppearance())
                totalSet++;

            if (this.ShouldSerializeImageHighlightAppearance())
                totalSet++;

            if (this.ShouldSerializeTextPlacement())
                totalSet++;

            if (this.ShouldSerializeSelectionDisplayStyle())
                totalSet++;

            if (this.ShouldSerializeImageAreaSize())
                totalSet++;

            if (this.ShouldSerializeImagePadding())
                totalSet++;

            if (this.ShouldSerializeTag())
                totalSet++;

            // Exactly one set value gives the singular text. Nothing set gives an empty string
            // rather than a zero count.
            if (totalSet == 1)
                return "1 Property Modified";
            else if (totalSet > 1)
                return totalSet + " Properties Modified";

            return string.Empty;
        }
        #endregion //ToString

        #endregion //Base class overrides

        #region Methods

        #region Public

        /// <summary>
        /// Resets all properties to their default settings.
        /// </summary>
        public void Reset()
        {
            // Each appearance reset notifies only when an appearance was assigned. The value
            // resets go through setters that notify only on an actual change, so resetting values
            // that are already default raises no change for them.
            this.ResetAppearance();
            this.ResetHotTrackAppearance();
            this.ResetHotTrackSelectedAppearance();
            this.ResetSelectedAppearance();
            this.ResetPressedAppearance();
            this.ResetImageHighlightAppearance();
            this.ResetTextPlacement();
            this.ResetSelectionDisplayStyle();
            this.ResetImageAreaSize();
            this.ResetImagePadding();
            this.ResetTag();
        }

        /// <summary>
        /// Returns true if any properties have been set to non-default settings.
        /// </summary>
        /// <returns>True of any properties have been set to non default settings.</returns>
        public bool ShouldSerialize()
        {
            // Returns at the first set value it finds. The same list appears in Reset, ToString
            // and GetObjectData, so a new property has to be added to all of them, as well as to
            // the deserialization constructor and InitializeFrom.
            return this.ShouldSerializeAppearance() ||
                   this.ShouldSerializeHotTrackAppearance() ||
                   this.ShouldSerializeHotTrackSelectedAppearance() ||
                   this.ShouldSerializeSelectedAppearance() ||
                   this.ShouldSerializePressedAppearance() ||
                   this.ShouldSerializeImageHighlightAppearance() ||
                   this.ShouldSerializeTextPlacement() ||
                   this.ShouldSerializeSelectionDisplayStyle() ||
                   this.ShouldSerializeImageAreaSize() ||
                   this.ShouldSerializeImagePadding() ||
                   this.ShouldSerializeTag();
        }

        #endregion // Public

        #region Protected

        #region GetObjectData

        ///<summary>
        /// Populates the serialization info with the data needed to serialize this object.
        ///</summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context )
        {
            // Each value is written only when set, under the same name the deserialization
            // constructor switches on. Renaming either side stops that value from surviving a
            // round trip.
            if ( this.ShouldSerializeAppearance() )
                Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

            if ( this.ShouldSerializeHotTrackAppearance() )
                Utils.SerializeProperty( info, "HotTrackAppearance", this.hotTrackAppearanceHolder );

            if ( this.ShouldSerializeHotTrackSelectedAppearance() )
                Utils.SerializeProperty( info, "HotTrackSelectedAppearance", this.hotTrackSelectedAppearanceHolder );

            if ( this.ShouldSerializeSelectedAppearance() )
                Utils.SerializeProperty( info, "SelectedAppearance", this.selectedAppearanceHolder );

            if ( this.ShouldSerializePressedAppearance() )
                Utils.SerializeProperty( info, "PressedAppearance", this.pressedAppearanceHolder );

            if ( this.ShouldSerializeImageHighlightAppearance() )
                Utils.SerializeProperty( info, "ImageHighlightAppearance", this.imageHighlightAppearanceHolder );

            // Enum and size fields are written as plain values, so the stream stays small and an
            // unset property leaves no entry.
            if ( this.ShouldSerializeTextPlacement() )
                Utils.SerializeProperty( info, "TextPlacement", this.textPlacement );

            if ( this.ShouldSerializeSelectionDisplayStyle() )
                Utils.SerializeProperty( info, "SelectionDisplayStyle", this.selectionDisplayStyle );

            if ( this.ShouldSerializeImageAreaSize() )
                Utils.SerializeProperty( info, "ImageAreaSize", this.imageAreaSize );

            if ( this.ShouldSerializeImagePadding() )
                Utils.SerializeProperty( info, "ImagePadding", this.imagePadding );

            // Tag goes through SerializeTag, the counterpart of DeserializeTag in the
            // deserialization constructor.
            if ( this.ShouldSerializeTag() )
                this.SerializeTag( info );
        }
        #endregion //GetObjectData

        #region InitializeFrom

        /// <summary>
        /// Copies the settings of another object to this object.
        /// </summary>
        /// <param name="settings">The settings to copy</param>
        protected virtual void InitializeFrom( GalleryToolItemSettings settings )
        {
            // Appearances are cloned rather than shared, so changing the copy's appearance leaves
            // the source untouched. Each assignment goes through a setter, which creates and
            // subscribes a holder, binds it to this object's manager and raises a property change.
            // An appearance the source lacks leaves this object's appearance as it was.
            if ( settings.HasAppearance )
                this.Appearance = (AppearanceBase)settings.Appearance.Clone();

            if ( settings.HasHotTrackAppearance )
                this.HotTrackAppearance = (AppearanceBase)settings.HotTrackAppearance.Clone();

            if ( settings.HasHotTrackSelectedAppearance )
                this.HotTrackSelectedAppearance = (AppearanceBase)settings.HotTrackSelectedAppearance.Clone();

            if ( settings.HasSelectedAppearance )
                this.SelectedAppearance = (AppearanceBase)settings.SelectedAppearance.Clone();

            if ( settings.HasPressedAppearance )
                this.PressedAppearance = (AppearanceBase)settings.PressedAppearance.Clone();

            if ( settings.HasImageHighlightAppearance )
                this.ImageHighlightAppearance = (AppearanceBase)settings.ImageHighlightAppearance.Clone();

            // These fields are copied directly, bypassing the setters, so no change notifications
            // are raised. They are overwritten even when the source value is Default or Empty.
            this.textPlacement = settings.textPlacement;
            this.selectionDisplayStyle = settings.selectionDisplayStyle;
            this.imageAreaSize = settings.imageAreaSize;

            // A null source padding leaves this object's padding unchanged. Otherwise a new
            // Margins is built from the four sides, so the two settings objects do not end up
            // holding the same Margins instance. Tag is not copied by this method.
            if ( settings.imagePadding != null )
                this.imagePadding = new Margins( settings.imagePadding.Left, settings.imagePadding.Top, settings.imagePadding.Right, settings.imagePadding.Bottom );
        }
        #endregion //InitializeFrom

        #endregion //Protected

        #region Internal

        /// <summary>
        /// Sets or replaces the owner. ToolbarsManager, and so every holder binding done by the
        /// appearance accessors, is derived from this value.
        /// </summary>
        internal void Initialize(object owner)
        {
            this.owner = owner;
        }

        #region Clone

        /// <summary>
        /// Returns a copy of these settings owned by newOwner.
        /// </summary>
        internal protected virtual GalleryToolItemSettings Clone( object newOwner )
        {
            // The new instance gets its owner before InitializeFrom runs. That way the appearance
            // setters it calls bind the cloned appearances to the new owner's toolbars manager
            // rather than to none.
            GalleryToolItemSettings newItem = new GalleryToolItemSettings( newOwner );

            // Copying is done by the virtual InitializeFrom, so a derived class can override it to
            // copy its own extra fields.
            newItem.InitializeFrom( this );

            return newItem;
        }
        #endregion //Clone

        #region Resolve methods

        // The settings of the item, then of its group, then of the tool: the first one set wins.
        private static GalleryToolItemSettings[] GetSettingsChain( PopupGalleryTool tool, GalleryToolItemGroup group, GalleryToolItem item )
        {
            // A missing level becomes a null entry, which each Resolve loop skips. Passing all
            // three arguments as null therefore yields the fallback value.
            return new GalleryToolItemSettings[]
            {
                item != null ? item.Settings : null,
                group != null ? group.ItemSettings : null,
                tool != null ? tool.ItemSettings : null
            };
        }

        /// <summary>
        /// Returns the size of the image area of the item; empty when none of the settings sets it.
        /// </summary>
        internal static Size ResolveImageAreaSize( PopupGalleryTool tool, GalleryToolItemGroup group, GalleryToolItem item )
        {
            // Example: the item's size is empty, its group's is 32x32 and the tool's is 64x64; the
            // loop skips the item and returns 32x32.
            foreach ( GalleryToolItemSettings settings in GetSettingsChain( tool, group, item ) )
            {
                if ( settings != null && settings.ShouldSerializeImageAreaSize() )
                    return settings.imageAreaSize;
            }

            // No level sets a size, so an empty size is returned.
            return Size.Empty;
        }

        /// <summary>
        /// Returns the padding around the image of the item.
        /// </summary>
        internal static Margins ResolveImagePadding( PopupGalleryTool tool, GalleryToolItemGroup group, GalleryToolItem item )
        {
            // The first non-null padding wins. An item padding therefore hides a group or tool
            // padding entirely, even if some of its sides are zero.
            foreach ( GalleryToolItemSettings settings in GetSettingsChain( tool, group, item ) )
            {
                if ( settings != null && settings.ShouldSerializeImagePadding() )
                    return settings.imagePadding;
            }

            // When no level sets a padding, a freshly constructed Margins is returned rather than
            // null, so callers need no null check.
            return new Margins();
        }

        /// <summary>
        /// Returns where the text of the item is placed relative to its image; below it unless set.
        /// </summary>
        internal static TextPlacement ResolveTextPlacement( PopupGalleryTool tool, GalleryToolItemGroup group, GalleryToolItem item )
        {
            foreach ( GalleryToolItemSettings settings in GetSettingsChain( tool, group, item ) )
            {
                // Default is skipped at every level. If the item, group and tool all leave
                // TextPlacement at Default, the loop ends and Below is returned.
                if ( settings != null && settings.textPlacement != TextPlacement.Default )
                    return settings.textPlacement;
            }

            return TextPlacement.Below;
        }

        /// <summary>
        /// Returns how a selected item is highlighted; the entire item unless set.
        /// </summary>
        internal static SelectionDisplayStyle ResolveSelectionDisplayStyle( PopupGalleryTool tool, GalleryToolItemGroup group, GalleryToolItem item )
        {
            foreach ( GalleryToolItemSettings settings in GetSettingsChain( tool, group, item ) )
            {
                // A level whose style is not Default ends the search, even if a level further up
                // sets a different style.
                if ( settings != null && settings.selectionDisplayStyle != SelectionDisplayStyle.Default )
                    return settings.selectionDisplayStyle;
            }

            // HighlightEntireItem is the fallback when the item, group and tool all leave the
            // style at Default.
            return SelectionDisplayStyle.HighlightEntireItem;
        }

        #endregion //Resolve methods

        #endregion // Internal

        #endregion //Methods

        #region Properties

        #region Public

        #region Appearance

        /// <summary>
        /// Returns or sets the appearance object whose settings are applied to the item in its normal state.
        /// </summary>
        [LocalizedDescription("LD_GalleryToolItemSettings_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Appearance
        {
            get
            {
                // Reading the property creates the holder when it is missing, so callers should
                // test HasAppearance rather than read Appearance to find out whether one is
                // assigned.
                if ( this.appearanceHolder == null )
                {
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // The binding is redone on every read because the owner, and with it the manager,
                // can be set or replaced by Initialize after the holder was created.
                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this.ToolbarsManager);
                return this.appearanceHolder.Appearance;
            }
            set
            {
                // Storing the same appearance that the holder already has does nothing, so no
                // duplicate notification is raised. Any other case goes on to store the value.
                if ( this.appearanceHolder == null ||
                    this.appearanceHolder.HasAppearance == false ||
                    value != this.appearanceHolder.Appearance)
                {
                    if ( this.appearanceHolder == null )
                    {
                        this.appearanceHolder = new AppearanceHolder();
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    // The holder is bound to the manager's collection before the new value is
                    // stored in it.
                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this.ToolbarsManager);
                    this.appearanceHolder.Appearance = value;
                    // Notifies under the Appearance id even when the value stored is null.
                    this.NotifyPropChange(PropertyIds.Appearance);
                }
            }
        }

        /// <summary>
        /// Returns true if an appearance is assigned to <see cref="Appearance"/>.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
        {
            // True only when the holder exists and has an appearance. A holder created just by
            // reading the getter does not make this true by that alone.
            get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
        }

        /// <summary>
        /// Determines whether <see cref="Appearance"/> should be persisted or serialized.
        /// </summary>
        protected bool ShouldSerializeAppearance()
        {
            // Both conditions must hold: an appearance is assigned, and the holder itself reports
            // something to serialize.
            return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets <see cref="Appearance"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            // The holder is reset, not discarded, so it stays subscribed and can be reused by the
            // next assignment.
            if ( this.HasAppearance )
            {
                this.appearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.Appearance);
            }
        }
        #endregion //Appearance

        #region HotTrackAppearance

        /// <summary>
        /// Returns or sets the appearance object whose settings are applied to the item while the mouse is over it.
        /// </summary>
        [LocalizedDescription("LD_GalleryToolItemSettings_P_HotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase HotTrackAppearance
        {
            get
            {
                // Same lazy creation as Appearance. Here the holder is hotTrackAppearanceHolder
                // and changes are reported under HotTrackAppearance.
                if ( this.hotTrackAppearanceHolder == null )
                {
                    this.hotTrackAppearanceHolder = new AppearanceHolder();
                    this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceHolder, this.ToolbarsManager);
                return this.hotTrackAppearanceHolder.Appearance;
            }
            set
            {
                // Assigning the holder's current appearance again is ignored, just as in the
                // Appearance setter.
                if ( this.hotTrackAppearanceHolder == null ||
                    this.hotTrackAppearanceHolder.HasAppearance == false ||
                    value != this.hotTrackAppearanceHolder.Appearance)
                {
                    if ( this.hotTrackAppearanceHolder == null )
                    {
                        this.hotTrackAppearanceHolder = new AppearanceHolder();
                        this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceHolder, this.ToolbarsManager);
                    this.hotTrackAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.HotTrackAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if an appearance is assigned to <see cref="HotTrackAppearance"/>.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool HasHotTrackAppearance
        {
            get { return this.hotTrackAppearanceHolder != null && this.hotTrackAppearanceHolder.HasAppearance; }
        }

        /// <summary>
        /// Determines whether <see cref="HotTrackAppearance"/> should be persisted or serialized.
        /// </summary>
        protected bool ShouldSerializeHotTrackAppearance()
        {
            // Drives GetObjectData, ToString and ShouldSerialize for the hot-track appearance.
            return this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets <see cref="HotTrackAppearance"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHotTrackAppearance()
        {
            // Raises HotTrackAppearance only when an appearance had been assigned.
            if ( this.HasHotTrackAppearance )
            {
                this.hotTrackAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.HotTrackAppearance);
            }
        }
        #endregion //HotTrackAppearance

        #region HotTrackSelectedAppearance

        /// <summary>
        /// Returns or sets the appearance object whose settings are applied to the selected item while the mouse is over it.
        /// </summary>
        [LocalizedDescription("LD_GalleryToolItemSettings_P_HotTrackSelectedAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase HotTrackSelectedAppearance
        {
            get
            {
                // Lazy creation for the appearance used when a selected item is also hot-tracked,
                // reported under HotTrackSelectedAppearance.
                if ( this.hotTrackSelectedAppearanceHolder == null )
                {
                    this.hotTrackSelectedAppearanceHolder = new AppearanceHolder();
                    this.hotTrackSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackSelectedAppearanceHolder, this.ToolbarsManager);
                return this.hotTrackSelectedAppearanceHolder.Appearance;
            }
            set
            {
                // Skips the work when the same appearance is assigned again.
                if ( this.hotTrackSelectedAppearanceHolder == null ||
                    this.hotTrackSelectedAppearanceHolder.HasAppearance == false ||
                    value != this.hotTrackSelectedAppearanceHolder.Appearance)
                {
                    if ( this.hotTrackSelectedAppearanceHolder == null )
                    {
                        this.hotTrackSelectedAppearanceHolder = new AppearanceHolder();
                        this.hotTrackSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackSelectedAppearanceHolder, this.ToolbarsManager);
                    this.hotTrackSelectedAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.HotTrackSelectedAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if an appearance is assigned to <see cref="HotTrackSelectedAppearance"/>.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool HasHotTrackSelectedAppearance
        {
            get { return this.hotTrackSelectedAppearanceHolder != null && this.hotTrackSelectedAppearanceHolder.HasAppearance; }
        }

        /// <summary>
        /// Determines whether <see cref="HotTrackSelectedAppearance"/> should be persisted or serialized.
        /// </summary>
        protected bool ShouldSerializeHotTrackSelectedAppearance()
        {
            // Requires both an assigned appearance and the holder's own ShouldSerialize to be
            // true.
            return this.HasHotTrackSelectedAppearance && this.hotTrackSelectedAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets <see cref="HotTrackSelectedAppearance"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHotTrackSelectedAppearance()
        {
            // Reset notifies under HotTrackSelectedAppearance only if an appearance was assigned.
            if ( this.HasHotTrackSelectedAppearance )
            {
                this.hotTrackSelectedAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.HotTrackSelectedAppearance);
            }
        }
        #endregion //HotTrackSelectedAppearance

        #region SelectedAppearance

        /// <summary>
        /// Returns or sets the appearance object whose settings are applied to the selected item.
        /// </summary>
        [LocalizedDescription("LD_GalleryToolItemSettings_P_SelectedAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase SelectedAppearance
        {
            get
            {
                // Lazy creation for selectedAppearanceHolder, which is subscribed here like the
                // other five holders.
                if ( this.selectedAppearanceHolder == null )
                {
                    this.selectedAppearanceHolder = new AppearanceHolder();
                    this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.selectedAppearanceHolder, this.ToolbarsManager);
                return this.selectedAppearanceHolder.Appearance;
            }
            set
            {
                // Only a different value, or a missing or empty holder, causes a store and a
                // SelectedAppearance notification.
                if ( this.selectedAppearanceHolder == null ||
                    this.selectedAppearanceHolder.HasAppearance == false ||
                    value != this.selectedAppearanceHolder.Appearance)
                {
                    if ( this.selectedAppearanceHolder == null )
                    {
                        this.selectedAppearanceHolder = new AppearanceHolder();
                        this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.selectedAppearanceHolder, this.ToolbarsManager);
                    this.selectedAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.SelectedAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if an appearance is assigned to <see cref="SelectedAppearance"/>.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool HasSelectedAppearance
        {
            get { return this.selectedAppearanceHolder != null && this.selectedAppearanceHolder.HasAppearance; }
        }

        /// <summary>
        /// Determines whether <see cref="SelectedAppearance"/> should be persisted or serialized.
        /// </summary>
        protected bool ShouldSerializeSelectedAppearance()
        {
            // Both an assigned appearance and the holder's ShouldSerialize are required before
            // SelectedAppearance counts as set.
            return this.HasSelectedAppearance && this.selectedAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets <see cref="SelectedAppearance"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSelectedAppearance()
        {
            // The holder itself is kept after the reset; only its contents are cleared.
            if ( this.HasSelectedAppearance )
            {
                this.selectedAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.SelectedAppearance);
            }
        }
        #endregion //SelectedAppearance

        #region PressedAppearance

        /// <summary>
        /// Returns or sets the appearance object whose settings are applied to the item while it is pressed.
        /// </summary>
        [LocalizedDescription("LD_GalleryToolItemSettings_P_PressedAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase PressedAppearance
        {
            get
            {
                // Lazy creation for pressedAppearanceHolder, bound again to the manager's
                // collection on every read.
                if ( this.pressedAppearanceHolder == null )
                {
                    this.pressedAppearanceHolder = new AppearanceHolder();
                    this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceHolder, this.ToolbarsManager);
                return this.pressedAppearanceHolder.Appearance;
            }
            set
            {
                // Assigning the current pressed appearance again raises no notification.
                if ( this.pressedAppearanceHolder == null ||
                    this.pressedAppearanceHolder.HasAppearance == false ||
                    value != this.pressedAppearanceHolder.Appearance)
                {
                    if ( this.pressedAppearanceHolder == null )
                    {
                        this.pressedAppearanceHolder = new AppearanceHolder();
                        this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceHolder, this.ToolbarsManager);
                    this.pressedAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.PressedAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if an appearance is assigned to <see cref="PressedAppearance"/>.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool HasPressedAppearance
        {
            get { return this.pressedAppearanceHolder != null && this.pressedAppearanceHolder.HasAppearance; }
        }

        /// <summary>
        /// Determines whether <see cref="PressedAppearance"/> should be persisted or serialized.
        /// </summary>
        protected bool ShouldSerializePressedAppearance()
        {
            // PressedAppearance counts as set only when both conditions hold.
            return this.HasPressedAppearance && this.pressedAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets <see cref="PressedAppearance"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPressedAppearance()
        {
            // Nothing happens when no pressed appearance is assigned.
            if ( this.HasPressedAppearance )
            {
                this.pressedAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.PressedAppearance);
            }
        }
        #endregion //PressedAppearance

        #region ImageHighlightAppearance

        /// <summary>
        /// Returns or sets the appearance object whose settings are applied to the highlighted image area of the item.
        /// </summary>
        [LocalizedDescription("LD_GalleryToolItemSettings_P_ImageHighlightAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase ImageHighlightAppearance
        {
            get
            {
                // Lazy creation for imageHighlightAppearanceHolder, the last entry in Holders.
                if ( this.imageHighlightAppearanceHolder == null )
                {
                    this.imageHighlightAppearanceHolder = new AppearanceHolder();
                    this.imageHighlightAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.imageHighlightAppearanceHolder, this.ToolbarsManager);
                return this.imageHighlightAppearanceHolder.Appearance;
            }
            set
            {
                // Only a real change is stored and reported under ImageHighlightAppearance.
                if ( this.imageHighlightAppearanceHolder == null ||
                    this.imageHighlightAppearanceHolder.HasAppearance == false ||
                    value != this.imageHighlightAppearanceHolder.Appearance)
                {
                    if ( this.imageHighlightAppearanceHolder == null )
                    {
                        this.imageHighlightAppearanceHolder = new AppearanceHolder();
                        this.imageHighlightAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.imageHighlightAppearanceHolder, this.ToolbarsManager);
                    this.imageHighlightAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.ImageHighlightAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if an appearance is assigned to <see cref="ImageHighlightAppearance"/>.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool HasImageHighlightAppearance
        {
            get { return this.imageHighlightAppearanceHolder != null && this.imageHighlightAppearanceHolder.HasAppearance; }
        }

        /// <summary>
        /// Determines whether <see cref="ImageHighlightAppearance"/> should be persisted or serialized.
        /// </summary>
        protected bool ShouldSerializeImageHighlightAppearance()
        {
            // Both an assigned appearance and the holder's ShouldSerialize are required.
            return this.HasImageHighlightAppearance && this.imageHighlightAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets <see cref="ImageHighlightAppearance"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageHighlightAppearance()
        {
            // The reset notifies only when an image-highlight appearance was assigned.
            if ( this.HasImageHighlightAppearance )
            {
                this.imageHighlightAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.ImageHighlightAppearance);
            }
        }
        #endregion //ImageHighlightAppearance

        #region TextPlacement

        /// <summary>
        /// Returns or sets where the text of an item is placed relative to its image.
        /// </summary>
        [LocalizedDescription("LD_GalleryToolItemSettings_P_TextPlacement")]
        [LocalizedCategory("LC_Appearance")]
        public TextPlacement TextPlacement
        {
            get { return this.textPlacement; }
            set
            {
                // The enum is compared by value, so assigning the current placement raises no
                // notification.
                if ( !object.Equals( this.textPlacement, value ) )
                {
                    this.textPlacement = value;
                    this.NotifyPropChange( PropertyIds.TextPlacement );
                }
            }
        }

        /// <summary>
        /// Determines whether <see cref="TextPlacement"/> should be persisted or serialized.
        /// </summary>
        protected bool ShouldSerializeTextPlacement()
        {
            // Any value other than Default counts as set, including Below, which is also the
            // resolved fallback.
            return this.textPlacement != TextPlacement.Default;
        }

        /// <summary>
        /// Resets <see cref="TextPlacement"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTextPlacement()
        {
            // Goes through the setter, so a notification is raised only when the placement was not
            // already Default.
            this.TextPlacement = TextPlacement.Default;
        }
        #endregion //TextPlacement

        #region SelectionDisplayStyle

        /// <summary>
        /// Returns or sets whether the whole item or only its image is highlighted when selected.
        /// </summary>
        [LocalizedDescription("LD_GalleryToolItemSettings_P_SelectionDisplayStyle")]
        [LocalizedCategory("LC_Appearance")]
        public SelectionDisplayStyle SelectionDisplayStyle
        {
            get { return this.selectionDisplayStyle; }
            set
            {
                // A notification is raised only when the style actually changes.
                if ( !object.Equals( this.selectionDisplayStyle, value ) )
                {
                    this.selectionDisplayStyle = value;
                    this.NotifyPropChange( PropertyIds.SelectionDisplayStyle );
                }
            }
        }

        /// <summary>
        /// Determines whether <see cref="SelectionDisplayStyle"/> should be persisted or serialized.
        /// </summary>
        protected bool ShouldSerializeSelectionDisplayStyle()
        {
            // Only Default is treated as unset, so an explicit HighlightEntireItem is still
            // serialized and still wins over a group or tool setting.
            return this.selectionDisplayStyle != SelectionDisplayStyle.Default;
        }

        /// <summary>
        /// Resets <see cref="SelectionDisplayStyle"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSelectionDisplayStyle()
        {
            // Resetting a style that is already Default raises nothing, because the setter sees no
            // change.
            this.SelectionDisplayStyle = SelectionDisplayStyle.Default;
        }
        #endregion //SelectionDisplayStyle

        #region ImageAreaSize

        /// <summary>
        /// Returns or sets the size of the image area of an item; empty sizes it from the image.
        /// </summary>
        [LocalizedDescription("LD_GalleryToolItemSettings_P_ImageAreaSize")]
        [LocalizedCategory("LC_Appearance")]
        public Size ImageAreaSize
        {
            get { return this.imageAreaSize; }
            set
            {
                // Sizes compare by width and height, so assigning 0x0 while the size is Empty
                // raises no notification.
                if ( !object.Equals( this.imageAreaSize, value ) )
                {
                    this.imageAreaSize = value;
                    this.NotifyPropChange( PropertyIds.ImageAreaSize );
                }
            }
        }

        /// <summary>
        /// Determines whether <see cref="ImageAreaSize"/> should be persisted or serialized.
        /// </summary>
        protected bool ShouldSerializeImageAreaSize()
        {
            // Example: 0x16 is not empty, so it is serialized and ResolveImageAreaSize returns it
            // instead of looking at the group or tool.
            return !this.imageAreaSize.IsEmpty;
        }

        /// <summary>
        /// Resets <see cref="ImageAreaSize"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageAreaSize()
        {
            // Raises ImageAreaSize only when the size was non-empty before.
            this.ImageAreaSize = Size.Empty;
        }
        #endregion //ImageAreaSize

        #region ImagePadding

        /// <summary>
        /// Returns or sets the padding between the image area's border and the image.
        /// </summary>
        [LocalizedDescription("LD_GalleryToolItemSettings_P_ImagePadding")]
        [LocalizedCategory("LC_Appearance")]
        public Margins ImagePadding
        {
            get { return this.imagePadding; }
            set
            {
                // object.Equals returns true when both sides are null, so assigning null to an
                // unset padding raises nothing.
                if ( !object.Equals( this.imagePadding, value ) )
                {
                    this.imagePadding = value;
                    this.NotifyPropChange( PropertyIds.ImagePadding );
                }
            }
        }

        /// <summary>
        /// Determines whether <see cref="ImagePadding"/> should be persisted or serialized.
        /// </summary>
        protected bool ShouldSerializeImagePadding()
        {
            // Any non-null Margins, even a freshly constructed one, counts as set and stops
            // ResolveImagePadding at this level.
            return this.imagePadding != null;
        }

        /// <summary>
        /// Resets <see cref="ImagePadding"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImagePadding()
        {
            // Null marks the padding unset again; the setter raises ImagePadding only if a padding
            // was present.
            this.ImagePadding = null;
        }
        #endregion //ImagePadding

        #endregion //Public

        #region Private

        private AppearanceHolder[] Holders
        {
            // Builds a new array on every read, including null entries for holders not yet
            // created, so every caller must check each entry for null.
            get { return new AppearanceHolder[] { this.appearanceHolder, this.hotTrackAppearanceHolder, this.hotTrackSelectedAppearanceHolder, this.selectedAppearanceHolder, this.pressedAppearanceHolder, this.imageHighlightAppearanceHolder }; }
        }

        private UltraToolbarsManager ToolbarsManager
        {
            get
            {
                // A gallery tool owner gives its manager directly. A group or item owner is first
                // mapped to its GalleryTool.
                PopupGalleryTool galleryTool = this.owner as PopupGalleryTool;

                if ( galleryTool != null )
                    return galleryTool.ToolbarsManager;

                GalleryToolItemGroup group = this.owner as GalleryToolItemGroup;

                if ( group != null )
                    galleryTool = group.GalleryTool;

                GalleryToolItem item = this.owner as GalleryToolItem;

                if ( item != null )
                    galleryTool = item.GalleryTool;

                // Null is returned when the owner is null, is of some other type, or belongs to no
                // gallery tool.
                return galleryTool != null ? galleryTool.ToolbarsManager : null;
            }
        }

        #endregion //Private

        #endregion //Properties
    }
}
