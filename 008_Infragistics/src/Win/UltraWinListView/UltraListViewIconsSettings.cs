using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinListView.Serialization;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Defines settings for the view of an <see cref="UltraListView"/>.
	/// </summary>
	/// <seealso cref="UltraListViewIconicViewSettingsBase"/>
	/// <seealso cref="UltraListViewLargeIconsSettings"/>
	/// <seealso cref="UltraListViewSmallIconsSettings"/>
	/// <seealso cref="UltraListViewImageSettings"/>
	[Serializable]
	public class UltraListViewIconsSettings : UltraListViewIconicViewSettingsBase, ISerializable, IDeserializationCallback
	{
		#region Constructor

		/// <summary>
		/// Constructs a new <see cref="UltraListViewIconsSettings"/> instance.
		/// </summary>
		public UltraListViewIconsSettings()
		{
		}

		/// <summary>
		/// Constructs a new <see cref="UltraListViewIconsSettings"/>
		/// instance with a reference to the associated <see cref="UltraListView"/>.
		/// </summary>
		/// <param name="control">A reference to the associated <see cref="UltraListView"/>.</param>
		internal UltraListViewIconsSettings(UltraListView control)
			: base(control)
		{
		}


		#endregion // Constructor

		#region Reset

		/// <summary>
		/// Resets all view specific and all inherited properties to their default values.
		/// </summary>
		/// <param name="includeBaseClassProperties">True to include properties inherited from the base class; False to reset view specific properties only.</param>
		protected internal override void Reset(bool includeBaseClassProperties)
		{
			// Only the base reset is done here; this class has no view-specific state, so passing
			// false (as the deserialization constructor does) changes nothing at this level.
			if (includeBaseClassProperties)
			{
				// Calls the parameterless base Reset. If that call were dispatched to the override
				// below, it would call Reset(true) again and recurse without end, so it must stay
				// a base call.
				base.Reset();
			}
		}

		/// <summary>
		/// Resets all inherited properties to their default values.
		/// </summary>
		public override void Reset()
		{
			// pass true for base class properties
			this.Reset(true);
		}

		#endregion //Reset

		#region ShouldSerialize

		/// <summary>
		/// Used during Infragistics style serialization to determine if the property should be serialized.
		/// </summary>
		/// <returns>True if the object should be serialized.</returns>
		public override bool ShouldSerialize()
		{
			// This class adds no serializable state of its own, so whether it serializes depends
			// only on the base class.
			return base.ShouldSerialize();
		}

		#endregion // ShouldSerialize

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property on a sub-object owned by this instance has changed.
		/// </summary>
		/// <param name="propChange">A PropChange notification object that contains information about the change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// There are no sub-objects owned here beyond those of the base, so the notification is
			// passed through unchanged.
			base.OnSubObjectPropChanged(propChange);
		}

		#endregion  //OnSubObjectPropChanged

        #region Base class overrides

        #region GetObjectData
        /// <summary>
        /// ISerializable is implemented explicitly and forwards to the instance GetObjectData, so
        /// an override anywhere in the hierarchy still runs when a formatter serializes this
        /// object.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // pass the real work off to any overridden methods in the
            // class hierarchy
            //
            this.GetObjectData(info, context);
        }
        #endregion //GetObjectData

        #region Constructor (deserialization)
        /// <summary>
        /// Constructor used in deserialization
        /// </summary>
        protected UltraListViewIconsSettings(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // We need to reset the ivars to preserve
            // the overriden default values (e.g. TileSize)
            //
            this.Reset(false);
        }
        #endregion //Constructor (deserialization

        #region OnDeserialization
        /// <summary>
        /// Forwards the explicit interface callback to the instance method, so derived overrides
        /// take part once the whole object graph has been deserialized.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            this.OnDeserialization(sender);
        }

        #endregion // OnDeserialization

        #region OnDispose

        /// <summary>
        /// Invoked when this object is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // Nothing extra needs to be released at this level.
            base.OnDispose();
        }

        #endregion //OnDispose

        #endregion  // Base class overrides
    }
}
