/*
 * Holds three optional appearances for a caption button: normal, hot-track and pressed. They live
 * in a lazily created array of appearance holders and are merged into an AppearanceData during
 * appearance resolution. The public properties all go through the index-based helpers, which share
 * the appearanceHolder array and attach each holder to the owner's Appearances collection. Changes
 * made inside a holder come back through OnSubObjectPropChanged and are raised again under the
 * matching property id. The resolve methods merge the appearance for one phase and hold font bits
 * out of that merge when no system button id is set. The struct at the end carries the per-call
 * state of one caption-button resolution, including its phase.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.ComponentModel;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	using System.Diagnostics;
	using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;

    /// <summary>
    /// Class collects Appearances for Caption buttons
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Serializable()]
    public class CaptionButtonAppearances : SubObjectBase, System.Runtime.Serialization.ISerializable
    {
        #region Constants

        /// <summary>
        /// Number of appearance slots; it matches the three index constants below and, through
        /// AppearancePropertyCount, bounds every index check and sizes the holder array.
        /// </summary>
        internal static readonly int APPEARANCE_PROPERTY_COUNT = 3;

        // indexers for the appearanceHolder array
        //
        internal const int BUTTON_APPEARANCE_INDEX = 0;
        internal const int BUTTON_HOTTRACK_APPEARANCE_INDEX = 1;
        internal const int BUTTON_PRESSED_APPEARANCE_INDEX = 2;

        #endregion Constants

        #region Private Vars

        // fields for maintaining the Appearance objects
        //
        protected Infragistics.Win.AppearanceHolder[] appearanceHolder;

        /// <summary>
        /// Set by the two-argument constructor or read back from serialized data; when it equals
        /// SystemButtonId.Unknown, the resolve methods keep font bits out of the merge.
        /// </summary>
        private SystemButtonId menuId;

        /// <summary>
        /// Supplies the Appearances collection that SetCollection attaches holders to. It is
        /// non-null after the internal constructors, but the deserialization constructor leaves it
        /// null until the Owner setter runs.
        /// </summary>
        private UltraToolbarsManager owner;
        #endregion Private Vars

        #region Constructor
        /// <summary>
        /// Chains to the owner constructor first, so the null check on owner runs before menuId is
        /// stored.
        /// </summary>
        internal CaptionButtonAppearances(UltraToolbarsManager owner, SystemButtonId menuId)
            : this(owner)
        {
            this.menuId = menuId;
        }

        /// <summary>
        /// Leaves menuId at its default value and the holder array null; nothing is allocated until
        /// an appearance is read or set.
        /// </summary>
        internal CaptionButtonAppearances(UltraToolbarsManager owner)
        {
            // Rejecting null here means SetCollection can attach holders right away for objects
            // built through this constructor.
            if ( null == owner )
                throw new ArgumentNullException("owner");
            this.owner = owner;
        }

        #endregion Constructor

        #region OnDispose

        /// <summary>
        /// Called while disposing this instance only if it is being disposed from the Dispose method.
        /// </summary>
        protected override void OnDispose()
        {
            // dispose the appearances
            //
            this.DisposeAppearances();
        }

        #endregion OnDispose

        #region OnSubObjectPropChanged
        /// <summary>
        /// This method is called by the contained subobject when one of the contained subobject's properties has changed.
        /// </summary>
        /// <param name="propChange">The difference between the old and new values of the subobject's property.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Zero stands for "no match", so a change coming from a source that is not one of the
            // three root appearances raises nothing.
            PropertyIds fireId = (PropertyIds)0;

            if (null != this.appearanceHolder)
            {

                // The source is compared by reference with each holder's root appearance, in index
                // order, and the first matching slot decides the property id. A slot whose holder
                // is null is skipped rather than dereferenced.
                if ((null != this.appearanceHolder[BUTTON_APPEARANCE_INDEX]) &&
                    ((object)propChange.Source == (object)this.appearanceHolder[BUTTON_APPEARANCE_INDEX].RootAppearance))
                {
                    fireId = PropertyIds.Appearance;
                }
                else
                if ((null != this.appearanceHolder[BUTTON_HOTTRACK_APPEARANCE_INDEX]) &&
                    ((object)propChange.Source == (object)this.appearanceHolder[BUTTON_HOTTRACK_APPEARANCE_INDEX].RootAppearance))
                {
                    fireId = PropertyIds.HotTrackAppearance;
                }
                else
                if ((null != this.appearanceHolder[BUTTON_PRESSED_APPEARANCE_INDEX]) &&
                    ((object)propChange.Source == (object)this.appearanceHolder[BUTTON_PRESSED_APPEARANCE_INDEX].RootAppearance))
                {
                    fireId = PropertyIds.PressedAppearance;
                }
            }

            // The incoming change info is passed along, so listeners see both this object's
            // property id and the nested change that caused it.
            if (fireId != 0)
                this.NotifyPropChange(fireId, propChange);
        }

        #endregion OnSubObjectPropChanged       
    
        #region ToString
        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns an empty string instead of the type name that object.ToString would give.
            return string.Empty;
        }
        #endregion ToString

        #region Appearance

        /// <summary>
        /// The Appearance instance that is used to customize the appearance of the button.
        /// </summary>
        [LocalizedDescription("CaptionButtonAppearances_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Appearance
        {
            // Reading this property can create the holder array and this slot's holder. Use
            // HasAppearance to test for presence without allocating anything.
            get { return this.GetAppearance(CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX); }
            set 
            {
                // A notification is raised only when SetAppearance reports that a different
                // instance was stored; assigning the current instance again stays silent.
                if (this.SetAppearance(CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX, value))
                    this.NotifyPropChange(PropertyIds.Appearance);
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance instance.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
        {
            // Unlike the Appearance getter, this check never allocates; it is false while the
            // array or this slot is null.
            get { return this.GetHasAppearance(CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX);  }  
        }	

        /// <summary>
        /// Returns true if Appearance has been “localized”.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAppearance() 
        { 
            // Follows the ShouldSerialize-plus-property-name pattern that the designer uses to ask
            // whether Appearance must be written.
            return this.GetShouldSerializeAppearance(CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX);  
        }

        /// <summary>
        /// Resets the Appearance to its default state and usage.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            // Calls the index-based overload; a notification follows only if the appearance was
            // localized before the reset.
            this.ResetAppearance(CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX);
        }

        #endregion Appearance

        #region HotTrackAppearance

        /// <summary>
        /// The Appearance instance that is used to customize the appearance of the button in a hot tracking state.
        /// </summary>
        [LocalizedDescription("CaptionButtonAppearances_P_HotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase HotTrackAppearance
        {
            // Same lazy creation as Appearance, keyed to the hot-track slot.
            get { return this.GetAppearance(CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX); }
            set 
            {
                // Notifies with PropertyIds.HotTrackAppearance only when a different instance was
                // stored.
                if (this.SetAppearance(CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX, value))
                    this.NotifyPropChange(PropertyIds.HotTrackAppearance);
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance instance.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasHotTrackAppearance 
        {
            // Never allocates; false while the array or the hot-track slot is null.
            get { return this.GetHasAppearance(CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX);  }  
        }	

        /// <summary>
        /// Returns true if HotTrackAppearance has been “localized”.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeHotTrackAppearance() 
        { 
            return this.GetShouldSerializeAppearance(CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX);  
        }

        /// <summary>
        /// Resets the HotTrackAppearance to its default state and usage.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHotTrackAppearance()
        {
            this.ResetAppearance(CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX);
        }

        #endregion HotTrackAppearance

        #region PressedAppearance

        /// <summary>
        /// The Appearance instance that is used to customize the appearance of the button in a pressed.
        /// </summary>
        [LocalizedDescription("CaptionButtonAppearances_P_PressedAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase PressedAppearance
        {
            // Same lazy creation as Appearance, keyed to the pressed slot.
            get { return this.GetAppearance(CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX); }
            set 
            {
                // Notifies with PropertyIds.PressedAppearance only when a different instance was
                // stored.
                if (this.SetAppearance(CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX, value))
                    this.NotifyPropChange(PropertyIds.PressedAppearance);
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance instance.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasPressedAppearance
        {
            // Never allocates; false while the array or the pressed slot is null.
            get { return this.GetHasAppearance(CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX);  }  
        }	

        /// <summary>
        /// Returns true if PressedAppearance has been “localized”.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializePressedAppearance() 
        { 
            return this.GetShouldSerializeAppearance(CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX);  
        }

        /// <summary>
        /// Resets the PressedAppearance to its default state and usage.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPressedAppearance()
        {
            this.ResetAppearance(CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX);
        }

        #endregion PressedAppearance

        #region AppearancePropertyCount
        /// <summary>
        /// Returns the number of appearance properties.
        /// </summary>
        protected internal virtual int AppearancePropertyCount
        {
            // Bounds every index check and sizes the holder array. Because it is virtual, a
            // derived class can report a different count, whereas ResetHelper and
            // ShouldSerializeHelper loop over the constant directly.
            get { return CaptionButtonAppearances.APPEARANCE_PROPERTY_COUNT; }
        }
        #endregion AppearancePropertyCount	
        
        #region MenuID
        /// <summary>
        /// Read by the resolve methods. It has no setter, so it changes only through a constructor
        /// or through deserialization.
        /// </summary>
        internal SystemButtonId MenuId
        {
            get { return this.menuId; }
        }
        #endregion MenuID

        #region Owner

        internal UltraToolbarsManager Owner
        {
            get { return this.owner; }
            // Accepts any value, without the constructor's null check. SetCollection skips
            // attaching while the owner is null, and holders that are already attached keep their
            // existing collection.
            set { this.owner = value; }
        }


        #endregion Owner

        #region Reset
        /// <summary>
        /// Resets all properties to their default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void Reset()
        {
            // Delegates to ResetHelper, which internal callers can also use directly.
            this.ResetHelper();
        }

        /// <summary>
        /// Resets all the properties.
        /// </summary>
        internal void ResetHelper()
        {
            // The tag is reset first, then each slot in index order. A slot whose appearance is
            // not localized is left alone and raises nothing.
            this.ResetTag();
            int count = CaptionButtonAppearances.APPEARANCE_PROPERTY_COUNT;
            for (int i = 0; i < count; i++)
            {
                this.ResetAppearance(i);
            }
        }
        #endregion Reset

        #region ResolveAppearance
        /// <summary>
        /// Resolves the appearance
        /// </summary>
        /// <param name="appearanceData">Reference to the AppearanceData structure</param>
        /// <param name="requestedProps">Appearance properties flag</param>
        internal void ResolveAppearance(ref AppearanceData appearanceData, 
                                        ref AppearancePropFlags requestedProps )
        {
            // Nothing is merged when the normal slot has no appearance. This also keeps the
            // Appearance getter below from creating an empty holder, since it runs only when one
            // already exists.
            if (!this.HasAppearance)
                return;

            // clear text properties here since we do not want to take any text properties into account 
            // in ToolBase.ResolveAppearanceHelper - see jira XTWO-3582
            // Also, we need to resolve text properties using SystemButtonId-resolve-method 
            Infragistics.Win.AppearancePropFlags textProps = requestedProps &
                (Infragistics.Win.AppearancePropFlags.FontData | 
                Infragistics.Win.AppearancePropFlags.FontData);

            // Font bits are removed only when MenuId is Unknown and at least one font bit was
            // requested. Example: requestedProps = ForeColor | FontData gives textProps =
            // FontData, the merge sees only ForeColor, and FontData is OR'd back in afterwards.
            // With a known MenuId, the font bits reach MergeData untouched.
            if (SystemButtonId.Unknown == this.MenuId && textProps != 0 )
                requestedProps &= ~(Infragistics.Win.AppearancePropFlags.FontData| 
                Infragistics.Win.AppearancePropFlags.FontData);

            // MergeData takes both arguments by reference, so it can fill appearanceData and also
            // change which requested flags remain.
            this.Appearance.MergeData(ref appearanceData, ref requestedProps);

            // save text properties back
            if (SystemButtonId.Unknown == this.MenuId && textProps != 0)
                requestedProps |= textProps;
        }
        #endregion ResolveAppearance

        #region ResolveCaptionButtonAppearance
        /// <summary>
        /// Dispatches on phase to one of the three resolve methods. Any other phase value,
        /// including Initial, leaves appearanceData and requestedProps unchanged.
        /// </summary>
        internal void ResolveCaptionButtonAppearance( ref AppearanceData appearanceData, 
                                                      ref AppearancePropFlags requestedProps,
                                                      CaptionButtonAppearanceResolutionPhase phase)
        {
            switch (phase)
            {
                case CaptionButtonAppearanceResolutionPhase.Pressed:
                    this.ResolvePressedAppearance(ref appearanceData, ref requestedProps);
                    break;
                case CaptionButtonAppearanceResolutionPhase.HotTrack:
                    this.ResolveHotTrackAppearance(ref appearanceData, ref requestedProps);
                    break;
                case CaptionButtonAppearanceResolutionPhase.Tool:
                    this.ResolveAppearance(ref appearanceData,ref requestedProps);
                    break;
                // Phases with no caption-button appearance of their own fall through here without
                // effect.
                default:
                    break;
            }
        }
        #endregion ResolveCaptionButtonAppearance

        #region ResolveHotTrackAppearance
        /// <summary>
        /// Resolves the hot track appearance properties.
        /// </summary>
        /// <param name="appearanceData">appearance data</param>
        /// <param name="requestedProps">requested appearance props</param>
        internal void ResolveHotTrackAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            // Returns before touching the HotTrackAppearance getter, so resolving never creates an
            // empty hot-track holder.
            if (!this.HasHotTrackAppearance)
                return;

            // Clear the text props instead of calling the ResolveHotTrackAppearanceHelper.
            // The reason for that is that for caption buttons, we don't want to resolve the 
            // text related properties in the ToolBase's ResolveAppearanceHelper because that
            // method just keeps resolving the text props from every level. We want to resolve
            // those properties in the same way the ToolBase's BeingUsedImageTextResolutionHelper
            // method does.
            //
            Infragistics.Win.AppearancePropFlags textProps = requestedProps &
                (Infragistics.Win.AppearancePropFlags.FontData |
                Infragistics.Win.AppearancePropFlags.FontData);

            // Same font handling as ResolveAppearance: with MenuId Unknown, the font bits are kept
            // out of this merge and set again afterwards, so they are still requested when the
            // method returns, whatever MergeData did.
            if (SystemButtonId.Unknown == this.MenuId && textProps != 0)
                requestedProps &= ~(Infragistics.Win.AppearancePropFlags.FontData|
                Infragistics.Win.AppearancePropFlags.FontData);

            // The holder is known to exist here because HasHotTrackAppearance was true, so the
            // getter does not allocate.
            this.HotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);

            // save text properties back
            //
            if (SystemButtonId.Unknown == this.MenuId && textProps != 0)
                requestedProps |= textProps;
        }

        #endregion ResolveHotTrackAppearance	
        
        #region ResolvePressedAppearance
        /// <summary>
        /// Resolves the pressed appearance properties.
        /// </summary>
        /// <param name="appearanceData">appearance data</param>
        /// <param name="requestedProps">requested appearance props</param>
        internal void ResolvePressedAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            // Returns before touching the PressedAppearance getter, so resolving never creates an
            // empty pressed holder.
            if (!this.HasPressedAppearance)
                return;

            // Clear the text props instead of calling the ResolvePressedAppearanceHelper.
            // The reason for that is that for caption buttons, we don't want to resolve the 
            // text related properties in the ToolBase's ResolveAppearanceHelper because that
            // method just keeps resolving the text props from every level. We want to resolve
            // those properties in the same way the ToolBase's BeingUsedImageTextResolutionHelper
            // method does.
            //
            Infragistics.Win.AppearancePropFlags textProps = requestedProps &
                (Infragistics.Win.AppearancePropFlags.FontData |
                Infragistics.Win.AppearancePropFlags.FontData);

            // Same font handling as the other two resolve methods; with a known MenuId, font bits
            // go into this merge like any other requested property.
            if (SystemButtonId.Unknown == this.MenuId && textProps != 0)
                requestedProps &= ~(Infragistics.Win.AppearancePropFlags.FontData|
                Infragistics.Win.AppearancePropFlags.FontData);

            // Reached only when a pressed appearance exists, so the getter returns the existing
            // instance rather than allocating.
            this.PressedAppearance.MergeData(ref appearanceData, ref requestedProps);

            // save text properties back
            //
            if (SystemButtonId.Unknown == this.MenuId && textProps != 0)
                requestedProps |= textProps;
        }

        #endregion ResolvePressedAppearance

        #region ShouldSerialize
        /// <summary>
        /// Returns true if any appearance instance's ShouldSerialize call returns true.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal bool ShouldSerialize()
        {
            // Thin wrapper over ShouldSerializeHelper.
            return this.ShouldSerializeHelper();
        }

        /// <summary>
        /// Returns true if any appearance instance's ShouldSerialize call returns true.
        /// </summary>
        internal bool ShouldSerializeHelper()
        {
            // Stops at the first slot that needs writing. With no localized appearance, or with
            // the array never created, every check is false and so is the result.
            int propertyCount = CaptionButtonAppearances.APPEARANCE_PROPERTY_COUNT;
            for (int i = 0; i < propertyCount; i++)
            {
                bool shouldSerialize = this.GetShouldSerializeAppearance(i);

                if (shouldSerialize)
                    return true;
            }

            return false;
        }
        #endregion ShouldSerialize

        #region Helper methods for properties

        #region Appearance helper methods

        /// <summary>
        /// An out-of-range index gives null rather than throwing.
        /// </summary>
        internal AppearanceBase GetAppearance(int index)
        {
            int max = this.AppearancePropertyCount;

            if (index < 0 || index >= max)
                return null;

            // Creating the array does nothing after the first call, so holders already stored are
            // kept.
            this.CreateAppearanceHolderArray(max);

            if (null == this.appearanceHolder[index])
            {
                // A new holder is subscribed once, when it is created; an existing holder is not
                // subscribed again on later reads.
                this.appearanceHolder[index] = new AppearanceHolder();
                this.appearanceHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // Attaching runs on every read, so a holder created while no owner was available gets
            // attached once an owner exists.
            this.SetCollection(this.appearanceHolder[index]);
            return this.appearanceHolder[index].Appearance;
        }

        /// <summary>
        /// Returns true only when a different appearance was stored; the property setters use this
        /// to decide whether to notify.
        /// </summary>
        internal bool SetAppearance(int index, AppearanceBase value)
        {
            int max = this.AppearancePropertyCount;

            // An invalid index trips Debug.Fail in debug builds and returns false, so the calling
            // setter raises no notification.
            if (index < 0 || index >= max)
            {
                Debug.Fail("Unable to set the appearance: index in SetAppearance is not valid.");
                return false;
            }

            this.CreateAppearanceHolderArray(max);

            // The handler is removed before SetCollection and the assignment for an existing
            // holder, and it is added back once the assignment is done. A new holder is hooked once.
            if (null == this.appearanceHolder[index])
            {
                this.appearanceHolder[index] = new AppearanceHolder();
                this.appearanceHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
            else
            {
                this.appearanceHolder[index].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            }

            // hook up the appearance to the owner's collection
            this.SetCollection(this.appearanceHolder[index]);

            // Assigning the value already held returns false, so setting a property to its current
            // appearance raises nothing.
            if (value != this.appearanceHolder[index].Appearance)
            {
                this.appearanceHolder[index].Appearance = value;

                // Removing and then adding leaves exactly one subscription in both branches above,
                // provided an existing holder had one: the new-holder branch added one, and the
                // existing-holder branch removed one.
                this.appearanceHolder[index].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearanceHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
                return true;
            }

            // Same rebalancing on the unchanged path, so the holder is subscribed again even
            // though nothing was stored.
            this.appearanceHolder[index].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            this.appearanceHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            return false;
        }

        /// <summary>
        /// The size comes from the caller. Once created, the array is never resized or replaced
        /// here, and DisposeAppearances keeps it too.
        /// </summary>
        internal void CreateAppearanceHolderArray(int propertyCount)
        {
            if (null == this.appearanceHolder)
                this.appearanceHolder = new AppearanceHolder[propertyCount];
        }

        /// <summary>
        /// Only reads; it never creates the array or a holder, so the resolve and serialization
        /// paths can call it without side effects.
        /// </summary>
        internal bool GetHasAppearance(int index) 
        {
            int max = this.AppearancePropertyCount;

            if (index < 0 || index >= max)
                return false;

            return (null != this.appearanceHolder
                && null != this.appearanceHolder[index] 
                && this.appearanceHolder[index].HasAppearance);
        }

        /// <summary>
        /// True only when the slot has an appearance and the holder itself reports it should be
        /// written; an empty slot gives false.
        /// </summary>
        internal bool GetShouldSerializeAppearance(int index)
        {
            int max = this.AppearancePropertyCount;

            if (index < 0 || index >= max)
                return false;

            return (this.GetHasAppearance(index) && this.appearanceHolder[index].ShouldSerialize());
        }

        /// <summary>
        /// Only a localized slot is reset, and only then is a notification raised, with the id
        /// chosen by the index switch.
        /// </summary>
        internal void ResetAppearance(int index)
        {
            int max = this.AppearancePropertyCount;

            if (index < 0 || index >= max)
                return;

            if (this.GetShouldSerializeAppearance(index))
            {
                this.appearanceHolder[index].Reset();

                // A derived count above three would let an index reach here with no matching case,
                // leaving zero and suppressing the notification.
                PropertyIds fireId = 0;

                switch (index)
                {
                    case CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX:
                        fireId = PropertyIds.Appearance;	
                        break;
                    case CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX:
                        fireId = PropertyIds.HotTrackAppearance;
                        break;
                    case CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX:
                        fireId = PropertyIds.PressedAppearance;
                        break;
                }

                if (fireId != 0)
                    this.NotifyPropChange(fireId);
            }
        }
        #endregion Appearance helper methods

        #region SetCollection
        /// <summary>
        /// Attaches a holder to the owner's Appearances collection at most once. A null holder, a
        /// holder that already has a collection, or a missing owner leaves things unchanged.
        /// </summary>
        private void SetCollection(Infragistics.Win.AppearanceHolder appearanceHolder)
        {
            if ( null != appearanceHolder && 
                null == appearanceHolder.Collection &&
                null != this.Owner )
            {
                appearanceHolder.Collection = this.Owner.Appearances;
            }
        }
        #endregion SetCollection

        #region DisposeAppearances
        /// <summary>
        /// Each existing holder is unhooked, its appearance is disposed if present, and its slot is
        /// cleared. The array itself stays, so a later GetAppearance creates fresh holders.
        /// </summary>
        internal void DisposeAppearances()
        {
            if (this.appearanceHolder != null)
            {
                int count = this.AppearancePropertyCount;

                // Remvove the appearances from the properties collection
                for (int i = 0; i < count; i++)
                {
                    AppearanceHolder appearanceHolder = this.appearanceHolder[i];

                    if ( null != appearanceHolder )
                    {
                        // Unhooking before the dispose means nothing the holder raises afterwards
                        // reaches OnSubObjectPropChanged.
                        appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                        if ( appearanceHolder.HasAppearance )
                            appearanceHolder.Appearance.Dispose();

                        this.appearanceHolder[i] = null;
                    }
                }

            }
        }
        #endregion DisposeAppearances

        #endregion //Helper methods for properties

        #region ISerializable Members
        /// <summary>
        /// The explicit interface implementation forwards to GetObjectDataHelper, which derived
        /// classes can also call. The attribute demands the serialization-formatter permission from
        /// callers.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, 
             Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            this.GetObjectDataHelper(info, context);
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, 
             Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected void GetObjectDataHelper(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context)
        {
            // Each appearance is written only when localized, under the entry names the
            // deserialization constructor matches on; the names must stay in step between the two
            // methods.
            if (this.GetShouldSerializeAppearance(CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX))
                Utils.SerializeProperty(info, "Appearance", this.appearanceHolder[CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX]);

            if (this.GetShouldSerializeAppearance(CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX))
                Utils.SerializeProperty(info, "HotTrackAppearance", this.appearanceHolder[CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX]);

            if (this.GetShouldSerializeAppearance(CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX))
                Utils.SerializeProperty(info, "PressedAppearance", this.appearanceHolder[CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX]);


            // MenuId is written every time, even when no appearance is present.
            Utils.SerializeProperty(info, "MenuId", this.menuId);

            // The tag is written last through the base helper, and the reader picks it up by the
            // "Tag" entry name.
            this.SerializeTag(info);
        }

        /// <summary>
        /// Rebuilds state from whatever entries are present, in any order. Unknown names are
        /// ignored, and absent appearances leave their slots null. The owner is not set here, so
        /// SetCollection cannot attach holders until the Owner setter supplies one.
        /// </summary>
        protected CaptionButtonAppearances(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            int propertyCount = this.AppearancePropertyCount;

            System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while ( enumerator.MoveNext() )
            {
                System.Runtime.Serialization.SerializationEntry entry = enumerator.Current;

                switch ( entry.Name)
                {
                    case "Appearance":
                    {
                        // The array is created only when at least one appearance entry exists, so
                        // an object serialized with no localized appearance comes back with a null
                        // array.
                        this.CreateAppearanceHolderArray(propertyCount);
                        this.appearanceHolder[CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    }
                    case "HotTrackAppearance":
                    {
                        this.CreateAppearanceHolderArray(propertyCount);
                        this.appearanceHolder[CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    }		
                    case "PressedAppearance":
                    {
                        this.CreateAppearanceHolderArray(propertyCount);
                        this.appearanceHolder[CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    }		
                    case "MenuId":
                    {
                        // SystemButtonId.Unknown is passed as the default argument for this read.
                        this.menuId = (SystemButtonId)Utils.DeserializeProperty(entry, typeof(SystemButtonId), SystemButtonId.Unknown);
                        break;
                    }
                    case "Tag":
                    	this.DeserializeTag(entry);
                        break;
                }
            }
        }
        #endregion ISerializable Members
    }

    #region ResolveCaptionButtonAppearancePhaseInfo Structure

    /// <summary>
    /// Bundles the roles, draw flags, button style and menu id that one caption-button resolution
    /// needs. Only SetPhase changes a field after construction. Because this is a struct, it is
    /// copied by value, so calling SetPhase on a copy leaves the caller's instance unchanged.
    /// </summary>
    internal struct ResolveCaptionButtonAppearancePhaseInfo
    {
        #region Private Vars
        private CaptionButtonAppearanceResolutionPhase phase;
        private Infragistics.Win.AppStyling.UIRole uiRole;
        private Infragistics.Win.AppStyling.UIRole ownerUIRole;
        private bool drawAsActive;
        private bool drawAsPressed;
        private bool isActiveTool;
        private Infragistics.Win.UIElementButtonStyle buttonStyle;
        private bool isMaximizedMdiChild;
        private SystemButtonId menuId;
        #endregion Private Vars

        #region Constructor
        internal ResolveCaptionButtonAppearancePhaseInfo(Infragistics.Win.AppStyling.UIRole uiRole,
                                                   Infragistics.Win.AppStyling.UIRole ownerUIRole,
                                                   bool drawAsActive,
                                                   bool drawAsPressed,
                                                   bool isActiveTool,
                                                   bool isMaximizedMdiChild,
                                                   SystemButtonId menuId,
                                                   Infragistics.Win.UIElementButtonStyle buttonStyle)
        {
            // Every instance starts in the Initial phase, which is one of the values
            // ResolveCaptionButtonAppearance does nothing for.
            this.phase = CaptionButtonAppearanceResolutionPhase.Initial;
            this.drawAsActive = drawAsActive;
            this.drawAsPressed = drawAsPressed;
            this.uiRole = uiRole;
            this.ownerUIRole = ownerUIRole;
            this.isActiveTool = isActiveTool;
            this.isMaximizedMdiChild = isMaximizedMdiChild;
            this.menuId = menuId;
            this.buttonStyle = buttonStyle;
        }

        #endregion Constructor

        #region FromResolveAppearancePhaseInfo



        /// <summary>
        /// Copies the roles and draw flags from the tool's phase info and always sets isActiveTool
        /// to false. The MDI flag, menu id and button style come from the arguments.
        /// </summary>
        internal static ResolveCaptionButtonAppearancePhaseInfo FromResolveAppearancePhaseInfo(
            ToolBase.ResolveAppearancePhaseInfo phaseInfo,bool isMaximizedMdiChild,SystemButtonId menuID,
            Infragistics.Win.UIElementButtonStyle buttonStyle)
        {
            ResolveCaptionButtonAppearancePhaseInfo info =
                    new ResolveCaptionButtonAppearancePhaseInfo(phaseInfo.UIRole, phaseInfo.OwnerUIRole, 
                                                                phaseInfo.DrawAsActive, phaseInfo.DrawAsPressed,
                                                                false,isMaximizedMdiChild,menuID,buttonStyle);

            // The cast keeps the tool phase's numeric value, so the mapping holds only while both
            // enums number their phases alike.
            info.SetPhase((CaptionButtonAppearanceResolutionPhase)phaseInfo.Phase);
            return info;
        }
        #endregion //FromResolveAppearancePhaseInfo

        #region SetPhase
        /// <summary>
        /// Changes the phase in place; it must be called on a variable, because a call on a
        /// temporary copy is lost.
        /// </summary>
        internal void SetPhase(CaptionButtonAppearanceResolutionPhase phase)
        {
            this.phase = phase;
        }
        #endregion //SetPhase

        #region Phase
        public CaptionButtonAppearanceResolutionPhase Phase
        {
            get
            {
                return this.phase;
            }
        }
        #endregion Phase

        #region UIRole
        public Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                return this.uiRole;
            }
        }
        #endregion UIRole

        #region OwnerUIRole
        public Infragistics.Win.AppStyling.UIRole OwnerUIRole
        {
            get
            {
                return this.ownerUIRole;
            }
        }
        #endregion OwnerUIRole

        #region DrawAsActive
        public bool DrawAsActive
        {
            get
            {
                return this.drawAsActive;
            }
        }
        #endregion DrawAsActive

        #region DrawAsPressed
        public bool DrawAsPressed
        {
            get
            {
                return this.drawAsPressed;
            }
        }
        #endregion DrawAsPressed

        #region IsActiveTool
        /// <summary>
        /// False for instances built by FromResolveAppearancePhaseInfo; only the constructor
        /// argument can make it true.
        /// </summary>
        public bool IsActiveTool
        {
            get
            {
                return this.isActiveTool;
            }
        }
        #endregion IsActiveTool

        #region IsMaximizedMdiChild
        public bool IsMaximizedMdiChild
        {
            get
            {
                return isMaximizedMdiChild;
            }
        }
        #endregion IsMaximizedMdiChild

        #region MenuId
        /// <summary>
        /// Carried separately from CaptionButtonAppearances.MenuId and set from the constructor
        /// argument.
        /// </summary>
        public SystemButtonId MenuId 
        {
            get
            {
                return this.menuId;
            }
        }
        #endregion MenuId

        #region ButtonStyle
        /// <summary>
        /// Returns the ButtonStyle for the element.
        /// </summary>
        public Infragistics.Win.UIElementButtonStyle ButtonStyle
        {
            get { return this.buttonStyle; }
        }
        #endregion ButtonStyle
    }

    #endregion ResolveCaptionButtonAppearancePhaseInfo Structure
}
