using System;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;


using Infragistics.Win.UltraWinListView;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Used to configure settings for list views that contain large icons without text.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// Use the UltraListViewThumbnailsSettings object to get or set list view properties that specify the appearance of the items in the list.
	/// </para>
	/// <para class="body">
	/// When a list of items must be rendered in the thumbnails view, the UltraListViewThumbnailsSettings object will be in effect.
	/// </para>
	/// <para class="footer">
	/// <b>See Also</b> <seealso cref="UltraListView"/> <seealso cref="UltraListView.ThumbnailsSettings"/> <seealso cref="UltraListView.View"/> <seealso cref="UltraListViewStyle"/>
	/// </para>
	/// </remarks>
	[Serializable()]
    public class UltraListViewThumbnailsSettings : UltraListViewIconicViewSettingsBase, ISerializable, IDeserializationCallback
	{
		#region Data Members


		#endregion // Data Members

		#region Constructor

		/// <summary>
		/// Creates an instance of the ViewSettings class.
		/// </summary>
		public UltraListViewThumbnailsSettings()
		{
		}

		/// <summary>
		/// Creates an instance of the UltraListViewThumbnailsSettings class and associates it with an <see cref="UltraListView"/> control.
		/// </summary>
		/// <param name="control">The control with which the instance of the Thumbnails ViewSettings is associated.</param>
		/// <remarks>
		/// The <see cref="UltraListView"/> parameter can be null. 
		/// </remarks>
		internal UltraListViewThumbnailsSettings(UltraListView control) : base( control )
		{	
		}
	




		#endregion



		#region Reset
		/// <summary>
		/// Resets the properties on this instance to their default values.
		/// </summary>
		protected internal override void Reset(bool includeBaseClassProperties)
		{
			// This class has no properties of its own, so the override only decides whether the
			// base properties are reset.
			if (includeBaseClassProperties)
				base.Reset();
				


		}

		/// <summary>
		/// Resets the properties on this instance to their default values.
		/// </summary>
		public override void Reset()
		{
			this.Reset(true);
		}
		#endregion Reset

		#region ShouldSerialize
		/// <summary>
		/// Returns true if any of the properties of this instance should be serialized.
		/// </summary>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize()
				;

		}

		#endregion ShouldSerialize

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object was changed.
		/// </summary>
		/// <param name="propChange">Information associated with the change</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// No local mapping; PropId handling is left entirely to the base handler.
			base.OnSubObjectPropChanged (propChange);
		}

		#endregion OnSubObjectPropChanged

		#region GetObjectData

		/// <summary>
		/// This method is called during serialization
		/// </summary>
		/// <param name="info">SerializationInfo instance</param>
		/// <param name="context">StreamingContext instance</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only the inherited iconic properties are written; this class adds no entries.
			base.GetObjectData(info, context);
		}
		#endregion GetObjectData

		#region Constructor for deserialization

		/// <summary>
		/// Creates an new instance of the UltraListViewThumbnailsSettings class for deserialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		protected UltraListViewThumbnailsSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Initialize member variables to default values.
			this.Reset(false);

			// The base constructor has already read all entries, because this class stores nothing
			// of its own.
			return;
		}
		#endregion Constructor for deserialization

		#region OnDeserialization
		/// <summary>
		/// This explicit interface implementation exists so the formatter's callback reaches the
		/// base OnDeserialization.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			base.OnDeserialization(sender);

		}
		#endregion OnDeserialization

		#region OnDispose

		/// <summary>
		/// Overridden . Called when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
		}

		#endregion // OnDispose
	}
}
