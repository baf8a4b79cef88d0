using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// SubObjectBase class to encapsulate the functionality to raise SubObjectBase.PropChanged events
    /// </summary>
    public abstract class SubObjectBaseWithAppearanceManager : SubObjectBase, ISerializable, IDeserializationCallback
    {
        #region Memebers

        #region Variables

        #region protected

        /// <summary>
        /// The AppearancesCollection containing AppearanceBase objects.
        /// </summary>
        protected AppearancesCollection appearances;

        #endregion protected

        #region private

        private AppearancesManager appearanceManager;



        #endregion private

        #endregion Variables


        #region Properties

        #region Protected

        /// <summary>
        /// <see cref="PropId"/> values used by the internal <see cref="AppearancesManager"/>
        /// when exposing a property to return an <see cref="AppearanceHolder"/>
        /// </summary>
        protected abstract Enum[] AppearanceManagerPropIds
        {
            get;
        }

        /// <summary>
        /// Returns an <see cref="AppearancesManager"/> instance
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The <see cref="AppearanceManagerPropIds"/> property and the <b>AppearanceManager</b>
        /// property exist to support the ability of a class that exposes an <see cref="AppearanceHolder"/>
        /// to delegate the reset/serialization support for that instance.
        /// </para>
        /// </remarks>
        protected AppearancesManager AppearanceManager
        {
            get
            {
                // instantiate the appearance manager
                if (null == this.appearanceManager)
                    this.CreateAppearancesManager();

                // Make sure the manager's appearances collection is set
                // correctly, since it can be re-assigned.
                this.appearanceManager.Appearances = this.appearances;

                return this.appearanceManager;
            }
        }

        #endregion Protected

        #endregion Properties

        #region Methods

        #region Public

        #region Reset
        /// <summary>
        /// Restores the settings to their default value.
        /// </summary>
        public virtual void Reset()
        {
            this.ResetTag();

            // No manager means no appearance was ever touched, so there is nothing to reset.
            if (this.appearanceManager != null)
                this.appearanceManager.Reset();
        }
        #endregion //Reset

        #region ShouldSerialize
		/// <summary>
		/// Indicates whether any of the PropId's are different from their default values.
		/// </summary>
		/// <returns>True if any of the PropId's are different from their default values, false otherwise</returns>
		public virtual bool ShouldSerialize()
		{
            if ( this.ShouldSerializeTag() )
                return true;

            // Checks the field, not the property, so asking whether to serialize never creates a
            // manager.
            if ( this.appearanceManager != null && this.appearanceManager.ShouldSerialize() )
                return true;

			return false;
		}
		#endregion //ShouldSerialize

        #endregion Public

        #region Protected

        #region CreateAppearancesManager
        private void CreateAppearancesManager()
        {
            Enum[] propIds = this.AppearanceManagerPropIds;

            // Always create one with no appearances collection
            // then set it after.
            //
            this.appearanceManager = new AppearancesManager(propIds);
            // Hooking the change event lets appearance changes surface through
            // OnSubObjectPropChanged as changes of this object.
            this.appearanceManager.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            this.appearanceManager.Appearances = this.appearances;
        }
        #endregion CreateAppearancesManager

		#region GetObjectData
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> object with the data needed to serialize the <see cref="SubObjectBase"/>.
        /// </summary>
        /// <param name="context">Specifies the destination for this serialization.</param>
        /// <param name="info">Contains the information required to serialize to object.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The manager is written under the "Appearances" entry, which the deserializing
            // constructor reads back by that exact name.
            if (this.appearanceManager != null && this.appearanceManager.ShouldSerialize())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Appearances", this.appearanceManager);

            this.SerializeTag(info);
        }		
		#endregion //GetObjectData

        #region Initialize
        /// <summary>
        /// Initializes the instance with the specified appearances collection.
        /// </summary>
        /// <param name="appearances">The appearances collection to use.</param>
        protected virtual void Initialize(AppearancesCollection appearances)
        {
            this.appearances = appearances;
        }
        #endregion //Initialize

        #region OnDispose
        /// <summary>
        /// Releases the appearance manager when the object is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            if (this.appearanceManager != null)
                this.appearanceManager.Dispose();

            base.OnDispose();
        }

        #endregion //OnDispose

        #region OnSubObjectPropChanged
        /// <summary>
        /// Invoked when a sub object raises a PropertyChange notification
        /// </summary>
        /// <param name="propChange">Provides information about the property change being notified</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            Enum triggerPropId = propChange.PropId;

            // Only changes coming from the appearance manager are forwarded; the trigger's
            // property id is reported together with the inner change that caused it.
            if (propChange.Source == this.appearanceManager)
            {
                propChange = propChange.Trigger;

                // Notify listeners
                this.NotifyPropChange(triggerPropId, propChange);
                return;
            }

        }
        #endregion //OnSubObjectPropChanged

        #endregion Protected

        #endregion Methods

        #endregion

		#region IDeserializationCallback Interface
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// Re-hook up the PropChange notifications after
			// the object has been deserialized.
			if (this.appearanceManager != null)
			{
				// Event handlers are not serialized, so the subscription made in
				// CreateAppearancesManager has to be made again for a deserialized manager.
				this.appearanceManager.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.appearanceManager.Initialize(null, this.AppearanceManagerPropIds);
			}


		}
		#endregion

		#region ISerializable Interface
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		#endregion		

		#region SubObjectBaseWithAppearanceManager

		/// <summary>
		/// Initializes a new <see cref="SubObjectBaseWithAppearanceManager"/> instance
		/// </summary>
		/// <param name="appearances"></param>
		protected SubObjectBaseWithAppearanceManager( AppearancesCollection appearances )
		{
			this.Initialize(appearances);
		}

        #endregion //SubObjectBaseWithAppearanceManager

        #region SubObjectBaseWithAppearanceManager(overload)

        /// <summary>
        /// Initializes a instance of the <see cref="SubObjectBaseWithAppearanceManager"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that contains the data to deserialize the <see cref="SubObjectBase"/> with.</param>
        /// <param name="context">The destination <see cref="StreamingContext"/> for this deserialization.</param>
        protected SubObjectBaseWithAppearanceManager(SerializationInfo info, StreamingContext context)
        {
            // The entries can come in any order, and unknown names are skipped.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "Appearances":
                        // The appearances field has not been assigned yet in this constructor, so
                        // the manager is deserialized without a collection; the AppearanceManager
                        // getter supplies it later.
                        this.appearanceManager = (AppearancesManager)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearancesManager), this.appearances);
                        break;
                    case "Tag":
                        this.tagValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
                        break;
                }
            }
        }

        #endregion //SubObjectBaseWithAppearanceManager(overload)
    }
}
