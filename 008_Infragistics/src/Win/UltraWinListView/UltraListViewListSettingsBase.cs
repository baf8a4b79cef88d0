using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Used to configure abstract settings for list views that contain icons.
	/// </summary>
	[Serializable()]
    public abstract class UltraListViewListSettingsBase : UltraListViewSettingsBase
    {
		#region Constants


		/// <summary>
		/// No initializer is given, so this holds default(CheckBoxStyle), the enum's zero value;
		/// checkBoxStyle starts at the same value.
		/// </summary>
		internal static readonly CheckBoxStyle defaultCheckBoxStyle;


		#endregion Constants

		#region Data Members


		/// <summary>
		/// Starts equal to defaultCheckBoxStyle because both are zero-initialized, so a new
		/// instance persists nothing.
		/// </summary>
		private CheckBoxStyle checkBoxStyle;
		

		#endregion // Data Members

		#region Constructor

		/// <summary>
		/// Creates an instance of the ViewSettings class.
		/// </summary>
		public UltraListViewListSettingsBase()
		{
		}

		/// <summary>
		/// Creates an instance of the <see cref="UltraListViewListSettingsBase"/> class and associates it with an <see cref="UltraListView"/> control.
		/// </summary>
		/// <param name="control">The control with which the instance of <see cref="UltraListViewListSettingsBase"/> is associated.</param>
		/// <remarks>
		/// The <see cref="UltraListView"/> parameter can be null. 
		/// </remarks>
		internal UltraListViewListSettingsBase(UltraListView control) : base(control)
		{	
		}
	
		#endregion Constructor

		#region CheckBoxStyle

		/// <summary>
		/// Gets or sets a value that determines the whether checkboxes are rendered as typical checkboxes or as option buttons.
		/// </summary>
		[LocalizedDescription("UltraListViewListSettingsBase_P_CheckBoxStyle")]
		[LocalizedCategory("LC_Behavior")]
		public CheckBoxStyle CheckBoxStyle
		{
			get
			{
				return this.checkBoxStyle;
			}
			set
			{
				// Unchanged values are ignored so that no redundant change notice is raised.
				if (value != this.checkBoxStyle)
				{
					this.checkBoxStyle = value;
					this.NotifyPropChange(PropertyIds.CheckBoxStyle);
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeCheckBoxStyle()
		{
			return UltraListViewListSettingsBase.defaultCheckBoxStyle != this.checkBoxStyle;
		}

		/// <summary>
		/// Resets the <see cref="CheckBoxStyle"/> to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckBoxStyle()
		{
			this.CheckBoxStyle = UltraListViewListSettingsBase.defaultCheckBoxStyle;
		}
		#endregion // CheckBoxStyle

		#region Reset
		/// <summary>
		/// Resets the properties on this instance to their default values.
		/// </summary>
		protected internal virtual void Reset(bool includeBaseClassProperties)
		{
			// Derived classes override this to reset their own properties and call base.Reset()
			// for the full chain.
			this.ResetHelper(includeBaseClassProperties);
		}

		/// <summary>
		/// Resets the properties on this instance to their default values.
		/// </summary>
		public override void Reset()
		{
			this.ResetHelper(true);
		}

		private void ResetHelper(bool includeBaseClassProperties)
		{
			// The false case is used during deserialization, where the base constructor has
			// already restored the base properties.
			if (includeBaseClassProperties)
				this.ResetHelper();

			// Goes through the setter, so a change notice is raised only if the value was not
			// already the default.
			this.ResetCheckBoxStyle();
		}
		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any of the properties of this instance should be serialized.
		/// </summary>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize()
				|| this.ShouldSerializeCheckBoxStyle()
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
			// Only PropertyIds values are forwarded as this object's own change notice.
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
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// The default style is not written; on read the field stays at the value Reset(false)
			// gave it.
			if (this.ShouldSerializeCheckBoxStyle())
				Utils.SerializeProperty(info, "CheckBoxStyle", this.checkBoxStyle);
		}

		#endregion GetObjectData

		#region Constructor for deserialization

		/// <summary>
		/// Creates an new instance of the UltraListViewListSettings class for deserialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		protected UltraListViewListSettingsBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Initialize member variables to default values.
			this.Reset(false);

			// An entry with an unknown name falls through the switch and is ignored.
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while (siEnum.MoveNext())
			{
				SerializationEntry entry = siEnum.Current;

				switch (entry.Name)
				{
					case "CheckBoxStyle":
						this.checkBoxStyle = (CheckBoxStyle)Utils.DeserializeProperty(entry, typeof(CheckBoxStyle), this.checkBoxStyle);
						break;
				}
			}
		}

		#endregion Constructor for deserialization

		#region OnDeserialization

		/// <summary>
		/// Method invoked when the serialization of a class has been completed
		/// </summary>
		/// <param name="sender">The source of the deserialization event.</param>
		protected override void OnDeserialization(object sender)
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
