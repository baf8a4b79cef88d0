using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;



namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Used to configure settings for list views that contain simple text lists.
	/// </summary>
	[Serializable()]
    public class UltraListViewListSettings : UltraListViewListSettingsBase, ISerializable, IDeserializationCallback
	{
		#region Constants

		/// <summary>
		/// Columns are used by default, so only false is persisted.
		/// </summary>
		internal static readonly bool defaultMultiColumn = true;
		/// <summary>
		/// 0 means no column width is set; any other value, including a negative one, is persisted
		/// as given.
		/// </summary>
		internal static readonly int defaultColumnWidth = 0;
		

		#endregion Constants
	
		#region Data Members


		private bool multiColumn = UltraListViewListSettings.defaultMultiColumn;
		
		private int columnWidth = UltraListViewListSettings.defaultColumnWidth;

		#endregion Data Members

		#region Constructor

		/// <summary>
		/// Creates an instance of the ViewSettings class.
		/// </summary>
		public UltraListViewListSettings()
		{
		}

		/// <summary>
		/// Creates an instance of the ListSettings class and associates it with an <see cref="UltraListView"/> control.
		/// </summary>
		/// <param name="control">The control with which the instance of the ListSettings class is associated.</param>
		/// <remarks>
		/// The <see cref="UltraListView"/> parameter can be null. 
		/// </remarks>
		internal UltraListViewListSettings(UltraListView control) : base( control )
		{	
		}

	
		#endregion Constructor

		#region ColumnWidth

		/// <summary>
		/// Gets or sets the width of the columns when the list view is configured for columnar output.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// When this property is not set on the instance referenced by the ListSettings property of the control,
		/// it can also be set in the IconicViewSettings for the item's view.
		/// </para>
		/// <para class="body">
		/// When this setting is not set for either, the control's setting will be honored.
		/// </para>
		/// </remarks>
		[LocalizedDescription("UltraListViewListSettings_P_ColumnWidth")]
		[LocalizedCategory("LC_Behavior")]
		public int ColumnWidth 
		{
			get
			{
				return this.columnWidth;
			}

			set
			{
				// No bounds are enforced; the value is stored as given and a notice is raised when
				// it differs.
				if ( value != this.columnWidth )
				{

					this.columnWidth = value;

					this.NotifyPropChange( PropertyIds.ColumnWidth );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnWidth()
		{
			return this.columnWidth != UltraListViewListSettings.defaultColumnWidth;
		}

		/// <summary>
		/// Resets the ColumnWidth to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnWidth()
		{
			this.ColumnWidth = UltraListViewListSettings.defaultColumnWidth;
		}

		#endregion ColumnWidth

		#region MultiColumn

		/// <summary>
		/// Gets or sets whether the list view uses multiple columns to wrap items.
		/// </summary>
		[LocalizedDescription("UltraListViewListSettings_P_MultiColumn")]
		[LocalizedCategory("LC_Behavior")]
		public bool MultiColumn 
		{
			get
			{
				return this.multiColumn;
			}

			set
			{
				if ( value != this.multiColumn )
				{

					this.multiColumn = value;

					this.NotifyPropChange( PropertyIds.MultiColumn );
				}
			}
		}


		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMultiColumn()
		{
			return this.multiColumn != UltraListViewListSettings.defaultMultiColumn;
		}

		/// <summary>
		/// Resets the MultiColumn to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMultiColumn()
		{
			this.MultiColumn = UltraListViewListSettings.defaultMultiColumn;
		}

		#endregion MultiColumn


		#region Reset
		/// <summary>
		/// Resets the properties on this instance to their default values.
		/// </summary>
		protected internal override void Reset(bool includeBaseClassProperties)
		{
			// base.Reset() is virtual and dispatches back to the override Reset() below, which
			// calls Reset(true) again, so this path may recurse unless the base resolves
			// otherwise.
			if (includeBaseClassProperties)
				base.Reset();
				
			// These run in both modes, so the deserialization constructor gets its defaults before
			// it reads entries.
			this.ResetColumnWidth();
			this.ResetMultiColumn();


		}

		/// <summary>
		/// Resets the properties on this instance to their default values.
		/// </summary>
		public override void Reset()
		{
			// A public reset covers the base properties as well as this class's own.
			this.Reset(true);
		}
		#endregion Reset

		#region ShouldSerialize
		/// <summary>
		/// Returns true if any of the properties of this instance should be serialized.
		/// </summary>
		public override bool ShouldSerialize()
		{
			// Overrides the base check so that the designer persists this object when either list
			// property differs from its default.
			return base.ShouldSerialize()
				|| this.ShouldSerializeColumnWidth()
				|| this.ShouldSerializeMultiColumn();

		}

		#endregion ShouldSerialize

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object was changed.
		/// </summary>
		/// <param name="propChange">Information associated with the change</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			PropertyIds propId = PropertyIds.Unused;

			if (propChange.PropId is PropertyIds)
			{
				propId = (PropertyIds)propChange.PropId;
			}

			if (propId != PropertyIds.Unused)
				this.NotifyPropChange(propId, propChange);
			
			base.OnSubObjectPropChanged (propChange);
		}

		#endregion OnSubObjectPropChanged

		#region GetObjectData

		/// <summary>
		/// This method is called during serialization
		/// </summary>
		/// <param name="info">SerializationInfo instance</param>
		/// <param name="context">StreamingContext instance</param>
		[SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// This is an explicit interface implementation; base.GetObjectData writes the
			// inherited entries before the list-specific ones are added.
			base.GetObjectData(info, context);

			if (this.ShouldSerializeColumnWidth())
				Utils.SerializeProperty(info, "ColumnWidth", this.columnWidth);

			if (this.ShouldSerializeMultiColumn())
				Utils.SerializeProperty(info, "MultiColumn", this.multiColumn);
		}

		#endregion GetObjectData

		#region Constructor for deserialization

		/// <summary>
		/// Creates an new instance of the UltraListViewListSettings class for deserialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		protected UltraListViewListSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Initialize member variables to default values.
			this.Reset(false);

			// The enumeration also visits the base entries; only the two names below are handled
			// here.
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while (siEnum.MoveNext())
			{
				SerializationEntry entry = siEnum.Current;

				switch (entry.Name)
				{
					case "ColumnWidth":
						this.columnWidth = (int)Utils.DeserializeProperty(entry, typeof(int), this.columnWidth);
						break;
					case "MultiColumn":
						// If the entry is absent, the default true set by Reset(false) is kept.
						this.multiColumn = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.multiColumn);
						break;
				}
			}
		}

		#endregion Constructor for deserialization

		#region OnDeserialization
		/// <summary>
		/// This is an explicit interface implementation, so it forwards to the protected base hook
		/// to finish deserialization.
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
