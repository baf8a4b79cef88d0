/*
 * Keeps up to three appearances for a navigation bar button (normal, hot-tracked and pressed) in
 * an array of AppearanceHolder objects, indexed by the three constants below and created only when
 * first needed. GetAppearance and SetAppearance create the array and the holders on demand. They
 * also subscribe this object to each holder's change event and attach the owning control's
 * Appearances collection once a control is reachable. A change raised by a held root appearance is
 * mapped to a property id and passed on through NotifyPropChange. Serialization writes only the
 * appearances that should be serialized, plus the tag, and the deserializing constructor rebuilds
 * the holders from those named entries.
 */
namespace Infragistics.Win.Misc
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;

    /// <summary>
    /// A serializable container class with appearance object references.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ButtonAppearancesBase : SubObjectBase
    {
        #region Private Members
        /// <summary>
        /// Stays null until the first GetAppearance, SetAppearance or deserialized appearance
        /// entry. Its length is fixed by whichever call creates it first, and each slot stays null
        /// until that index is used.
        /// </summary>
        protected AppearanceHolder[] appearanceHolder = null;

        /// <summary>
        /// Set to a non-null value by the public-facing constructor. It is left null by the
        /// deserializing constructor, and InitOwner can replace it later, so every reader checks it
        /// for null.
        /// </summary>
        private Infragistics.Win.Misc.UltraWinNavigationBar.ISubObjectOwner owner;

        #region Constants

        /// <summary>
        ///  Index used for Appearance property
        /// </summary>
        internal static readonly int BUTTON_APPEARANCE_INDEX = 0;

        /// <summary>
        /// Index used for HotTrackApperance property.
        /// </summary>
        internal static readonly int BUTTON_HOTTRACK_APPEARANCE_INDEX = 1;

        /// <summary>
        /// Index used for PressedAppearance property.
        /// </summary>
        internal static readonly int BUTTON_PRESSED_APPEARANCE_INDEX = 2;

        /// <summary>
        /// Number of appearance properties.
        /// </summary>
        internal static readonly int APPEARANCE_PROPERTY_COUNT = 3;

        #endregion // Constants
        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// Rejects a null owner with ArgumentNullException, so an object built this way starts with
        /// a control to resolve the Appearances collection from.
        /// </summary>
        internal ButtonAppearancesBase(Infragistics.Win.Misc.UltraWinNavigationBar.ISubObjectOwner owner)
        {
            if (null == owner)
                throw new ArgumentNullException("owner");
            this.owner = owner;
        }

        #endregion //Constructor

        /// <summary>
        /// These ids are virtual so that a derived class can report its own property ids when
        /// OnSubObjectPropChanged forwards a change from one of the three slots.
        /// </summary>
        internal virtual NavigationBarPropertyIds AppearancePropId { get { return NavigationBarPropertyIds.Appearance; } }
        internal virtual NavigationBarPropertyIds HotTrackAppearancePropId { get { return NavigationBarPropertyIds.HotTrackAppearance; } }
        internal virtual NavigationBarPropertyIds PressedAppearancePropId { get { return NavigationBarPropertyIds.PressedAppearance; } }

        /// <summary>
        /// Returns null while no owner is set, for example right after deserialization and before
        /// InitOwner runs.
        /// </summary>
        internal UltraNavigationBar Control 
        { 
            get 
            {
                if (null == this.owner)
                    return null;
                return this.owner.Control;
            }
        }

        /// <summary>
        /// Gets the number of appearances represented.
        /// </summary>
        protected internal virtual int AppearancePropertyCount { get { return APPEARANCE_PROPERTY_COUNT; } }
        internal Infragistics.Win.Misc.UltraWinNavigationBar.ISubObjectOwner Owner { get { return this.owner; } }

        /// <summary>
        /// Unlike the constructor, this does no null check, so it can also clear the owner.
        /// </summary>
        internal void InitOwner(Infragistics.Win.Misc.UltraWinNavigationBar.ISubObjectOwner owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Invoked when the a <see cref="PropChangeInfo"/> is notified.
        /// </summary>
        /// <remarks>
        /// <p class="body">When the change comes from one of the held appearances, the change is passed on
        /// with the id of the corresponding appearance property.</p>
        /// </remarks>
        /// <seealso cref="SubObjectBase.OnSubObjectPropChanged"/>
        /// <param name="propChange">Encapsulates information about the change</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Undefined marks a change whose source is not one of the held root appearances, and
            // such changes are not forwarded. The slots are tested in index order, and the first
            // holder whose RootAppearance is the source decides the id.
            NavigationBarPropertyIds id = NavigationBarPropertyIds.Undefined;
            if (appearanceHolder != null)
            {
                if (appearanceHolder[BUTTON_APPEARANCE_INDEX] != null && propChange.Source == appearanceHolder[BUTTON_APPEARANCE_INDEX].RootAppearance)
                    id = this.AppearancePropId;
                else if (appearanceHolder[BUTTON_HOTTRACK_APPEARANCE_INDEX] != null && propChange.Source == appearanceHolder[BUTTON_HOTTRACK_APPEARANCE_INDEX].RootAppearance)
                    id = this.HotTrackAppearancePropId;
                else if (appearanceHolder[BUTTON_PRESSED_APPEARANCE_INDEX] != null && propChange.Source == appearanceHolder[BUTTON_PRESSED_APPEARANCE_INDEX].RootAppearance)
                    id = this.PressedAppearancePropId;
            }
            if (id != NavigationBarPropertyIds.Undefined)
                this.NotifyPropChange(id, propChange);
        }

        /// <summary>
        /// Disposes of resources associated with the object. This method can be called repeatedly without throwing an exception. 
		/// Once <see cref="SubObjectBase.OnDispose"/> is called on a specific instance, <b> SubObjectBase.IsDisposed</b> will return true for all future calls on that instance.
        /// </summary>
        /// <remarks>
        /// <p class="body">Once <b>OnDispose</b> is invoked on a specific instance, <see cref="SubObjectBase.IsDisposed"/> will return <b>true</b> for all future calls on that instance.</p>        
        /// <p class="body">When <b>OnDispose</b> is invoked, objects may attempt to access other subobjects used by the target instance.</p>
		/// </remarks>
        /// <seealso cref="SubObjectBase.OnDispose"/>
        protected override void OnDispose()
        {
            this.DisposeAppearances(); 
        }

        #region Common Helper Methods

        /// <summary>
        /// Walks indexes 0 to 2 from the fixed constant. ResetAppearance does nothing for slots
        /// that hold no appearance, so calling this on an untouched object has no effect.
        /// </summary>
        internal void ResetHelper()
        {
            for (int i = 0; i < APPEARANCE_PROPERTY_COUNT; i++)
            {
                this.ResetAppearance(i);
            }
        }

        /// <summary>
        /// Returns true as soon as any slot should be serialized. It returns false when the array
        /// was never created or every slot is empty or left at its defaults.
        /// </summary>
        internal bool ShouldSerializeHelper()
        {
            for (int i = 0; i < APPEARANCE_PROPERTY_COUNT; i++)
            {
                bool result = this.GetShouldSerializeAppearance(i);

                if (result)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns empty string.
        /// </summary>
        /// <returns>Empty string.</returns>
        public override string ToString()
        {
            return string.Empty;
        }

        #endregion Common Helper Methods

        #region Appearances

        /// <summary>
        /// An index outside 0 to AppearancePropertyCount-1 returns null and creates nothing. For
        /// example, index 1 on a fresh object creates a three-slot array and a holder in slot 1,
        /// subscribes to it, links the control's collection, and then returns that holder's
        /// Appearance.
        /// </summary>
        internal AppearanceBase GetAppearance(int index)
        {
            int max = this.AppearancePropertyCount;

            if (index < 0 || index >= max)
                return null;

            this.CreateAppearanceHolderArray(max);

            if (null == this.appearanceHolder[index])
            {
                this.appearanceHolder[index] = new AppearanceHolder();

                this.appearanceHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // this should always be set
            this.SetCollection(this.appearanceHolder[index]);

            return this.appearanceHolder[index].Appearance;
        }

        /// <summary>
        /// Returns true only when the stored appearance actually changed. An out-of-range index, or
        /// a value equal by != to the current one, returns false, although the holder is still
        /// created and subscribed.
        /// </summary>
        internal bool SetAppearance(int index, AppearanceBase value)
        {
            int max = this.AppearancePropertyCount;

            if (index < 0 || index >= max)
                return false;

            this.CreateAppearanceHolderArray(max);

            // A new holder gets the handler attached; an existing holder has it detached and
            // reattached so it stays subscribed exactly once.
            if (null == this.appearanceHolder[index])
            {
                this.appearanceHolder[index] = new AppearanceHolder();

                this.appearanceHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
            else
            {
                // Removing the handler before adding it again keeps the holder subscribed once, so
                // repeated sets do not multiply the change notifications.
                this.appearanceHolder[index].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearanceHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // this should always be set
            this.SetCollection(this.appearanceHolder[index]);

            if (value != this.appearanceHolder[index].Appearance)
            {
                this.appearanceHolder[index].Appearance = value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Does nothing once the array exists, so a later call with a different count never resizes
        /// it.
        /// </summary>
        internal void CreateAppearanceHolderArray(int propertyCount)
        {
            if (this.appearanceHolder == null)
                this.appearanceHolder = new AppearanceHolder[propertyCount];
        }

        /// <summary>
        /// Purely a query: it never creates the array or a holder, and it returns false when either
        /// is missing.
        /// </summary>
        internal bool GetHasAppearance(int index)
        {
            int max = this.AppearancePropertyCount;

            if (index < 0 || index >= max)
                return false;

            return this.appearanceHolder != null && this.appearanceHolder[index] != null && this.appearanceHolder[index].HasAppearance;
        }

        internal bool GetShouldSerializeAppearance(int index)
        {
            int max = this.AppearancePropertyCount;

            if (index < 0 || index >= max)
                return false;

            // The GetHasAppearance check runs first and guarantees that the holder in this slot is
            // non-null before ShouldSerialize is called on it.
            return this.GetHasAppearance(index) && this.appearanceHolder[index].ShouldSerialize();
        }

        internal void ResetAppearance(int index)
        {
            int max = this.AppearancePropertyCount;

            if (index < 0 || index >= max)
                return;

            if (this.GetHasAppearance(index))
                this.appearanceHolder[index].Reset();
        }

        #endregion // Appearances

        #region Appearance Helper Methods

        /// <summary>
        /// Assigns the collection only while the holder has none and the owner's control is
        /// available. If the control is missing, the link is tried again on the next Get or Set for
        /// that index.
        /// </summary>
        private void SetCollection(AppearanceHolder appearanceHolder)
        {
            if (appearanceHolder != null && appearanceHolder.Collection == null)
            {
                Infragistics.Win.Misc.UltraWinNavigationBar.ISubObjectOwner owner = this.owner;
                UltraNavigationBar nb = owner != null ? owner.Control : null;

                if (nb != null)
                {
                    appearanceHolder.Collection = nb.Appearances;
                }
            }
        }

        /// <summary>
        /// Unsubscribes from each holder, disposes the appearance when the holder has one, and
        /// nulls the slot. The array itself is kept, so a later GetAppearance starts again with a
        /// fresh holder.
        /// </summary>
        internal void DisposeAppearances()
        {
            if (this.appearanceHolder != null)
            {
                int propertyCount = this.AppearancePropertyCount;

                for (int i = 0; i < propertyCount; i++)
                {
                    AppearanceHolder holder = this.appearanceHolder[i];
                    if (holder != null)
                    {
                        holder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                        if (holder.HasAppearance)
                            holder.Appearance.Dispose();

                        this.appearanceHolder[i] = null;
                    }
                }
            }
        }

        #endregion // Appearance Helper Methods

        #region ISerializable Support Methods
        
        /// <summary>
        /// The entry names written here must match the cases in the deserializing constructor, or
        /// those appearances are silently dropped when the object is read back.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected void GetObjectDataHelper(SerializationInfo info, StreamingContext context)
        {
            if (this.GetShouldSerializeAppearance(BUTTON_APPEARANCE_INDEX))
                Utils.SerializeProperty(info, "Appearance", this.appearanceHolder[BUTTON_APPEARANCE_INDEX]);

            if (this.GetShouldSerializeAppearance(BUTTON_HOTTRACK_APPEARANCE_INDEX))
                Utils.SerializeProperty(info, "HotTrackAppearance", this.appearanceHolder[BUTTON_HOTTRACK_APPEARANCE_INDEX]);

            if (this.GetShouldSerializeAppearance(BUTTON_PRESSED_APPEARANCE_INDEX))
                Utils.SerializeProperty(info, "PressedAppearance", this.appearanceHolder[BUTTON_PRESSED_APPEARANCE_INDEX]);

            this.SerializeTag(info);
        }

        /// <summary>
        /// Rebuilds only the slots that have an entry and ignores unrecognized names. It does not
        /// set the owner or subscribe to the restored holders, so the owner has to be supplied
        /// separately through InitOwner.
        /// </summary>
        protected ButtonAppearancesBase(SerializationInfo info, StreamingContext context)
        {
            int aPropertyCount = this.AppearancePropertyCount;

            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "Appearance":

                        this.CreateAppearanceHolderArray(aPropertyCount);
                        this.appearanceHolder[BUTTON_APPEARANCE_INDEX] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;

                    case "HotTrackAppearance":

                        this.CreateAppearanceHolderArray(aPropertyCount);
                        this.appearanceHolder[BUTTON_HOTTRACK_APPEARANCE_INDEX] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;

                    case "PressedAppearance":

                        this.CreateAppearanceHolderArray(aPropertyCount);
                        this.appearanceHolder[BUTTON_PRESSED_APPEARANCE_INDEX] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;

                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }

        #endregion // ISerializable Support Methods
    }
}
