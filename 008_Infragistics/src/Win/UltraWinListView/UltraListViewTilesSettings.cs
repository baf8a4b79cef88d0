using System;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;

using Infragistics.Win.UltraWinListView;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Used to configure settings for list views that contain large icons with text.
	/// </summary>
	[Serializable()]
    public class UltraListViewTilesSettings : UltraListViewIconicViewSettingsBase, ISerializable, IDeserializationCallback
	{
		#region Constants

		/// <summary>
		/// Subitems are shown in tiles view unless this is set otherwise.
		/// </summary>
		internal static readonly bool defaultSubItemsVisibleByDefault = true;


		#endregion Constants

		#region Data Members


		/// <summary>
		/// Created lazily on first access to SubItemAppearance; while it is null,
		/// HasSubItemAppearance is false.
		/// </summary>
		private AppearanceHolder subItemAppearanceHolder;

	
		/// <summary>
		/// NullText is not part of Reset, ShouldSerialize output, or binary serialization in this
		/// class.
		/// </summary>
		private string nullText = string.Empty;

		private bool subItemsVisibleByDefault = UltraListViewTilesSettings.defaultSubItemsVisibleByDefault;
		
		#endregion Data Members

		#region Constructor

		/// <summary>
		/// Creates an instance of the ViewSettings class.
		/// </summary>
		public UltraListViewTilesSettings()
		{
		}

		/// <summary>
		/// Creates an instance of the TilesViewSettings class and associates it with an <see cref="UltraListView"/> control.
		/// </summary>
		/// <param name="control">The control with which the instance of the TilesViewSettings class is associated.</param>
		/// <remarks>
		/// The <see cref="UltraListView"/> parameter can be null. 
		/// </remarks>
		internal UltraListViewTilesSettings(UltraListView control) : base( control )
		{	
		}


		#endregion Constructor

		#region NullText


		/// <summary>
		/// Gets or sets the string that will be used if the SubItem contains a null value.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// When this property is not set on the instance referenced by the TileSettings property of the control,
		/// it can also be set in the TileSettings for the item's view.
		/// </para>
		/// <para class="body">
		/// When this setting is not set for either, the control's setting will be honored.
		/// </para>
		/// </remarks>
		/// <value><b>String.Empty</b> ("")</value>
		[LocalizedDescription("UltraListViewTilesSettings_P_NullText")]
		[LocalizedCategory("LC_Behavior")]
		[Localizable(true)]
		public string NullText 
		{
			get
			{
				// A null assigned through the setter is turned into an empty string on the next
				// read, so callers never see null.
				if( this.nullText == null )
				{
					this.nullText = string.Empty;
				}

				return this.nullText;
			}

			set
			{
				if ( value != this.nullText )
				{

					this.nullText = value;

					this.NotifyPropChange( PropertyIds.NullText );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeNullText()
		{
			// A null or empty string counts as unset.
			return (this.nullText != null && this.nullText.Length > 0);
		}

		/// <summary>
		/// Resets the NullText to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNullText()
		{
			this.NullText = string.Empty;
		}
		#endregion NullText

		#region SubItemAppearance

		/// <summary>
		/// Gets or sets the appearance of text displayed by the subitems.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// When this property is not set on the instance referenced by the TileSettings property of the control,
		/// it can also be set in the TileSettings for the item's view.
		/// </para>
		/// <para class="body">
		/// If this setting is not set on the control, the subitem text will be rendered using the list view's <see cref="UltraListView.Font"/>.
		/// </para>
		/// </remarks>
		[LocalizedDescription("UltraListViewTilesSettings_P_SubItemAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase SubItemAppearance 
		{
			get
			{
				if (null == this.subItemAppearanceHolder)
				{
					this.subItemAppearanceHolder = new AppearanceHolder();
					// The holder is hooked to the change handler when it is created, so edits to
					// the appearance bubble up to this object.
					this.subItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is bound to the control's Appearances collection only once a control
				// exists; with no control it stays unbound until a later access.
				if (null == this.subItemAppearanceHolder.Collection && null != this.Control)
					this.subItemAppearanceHolder.Collection = this.Control.Appearances;

				return this.subItemAppearanceHolder.Appearance;
			}

			set
			{
				if (null == this.subItemAppearanceHolder)
				{
					this.subItemAppearanceHolder = new AppearanceHolder();
					this.subItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (null == this.subItemAppearanceHolder.Collection && null != this.Control)
					this.subItemAppearanceHolder.Collection = this.Control.Appearances;

				// A reference comparison: assigning the same appearance object again raises no
				// notice.
				if (value != this.subItemAppearanceHolder.Appearance)
				{
					this.subItemAppearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyIds.SubItemAppearance);
				}
			}
		}



		/// <summary>
		/// Returns whether this object has a Appearance
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Returns true if an <see cref="AppearanceBase"/> instance has been allocated; otherwise false. 
		/// The .NET framework allocates an instance of the appearance the first time it is accessed. 
		/// You can use this property to determine if this has been done or not.
		/// </para>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasSubItemAppearance
		{
			get
			{
				// Does not create the holder, unlike the SubItemAppearance getter, so it can be
				// checked without side effects.
				return null != this.subItemAppearanceHolder && this.subItemAppearanceHolder.HasAppearance;
			}
		}



		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSubItemAppearance()
		{
			// The holder's own check decides whether it is worth persisting.
			return this.HasSubItemAppearance && this.subItemAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets the <see cref="SubItemAppearance"/> to its default value.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>ResetSubItemAppearance</b>
		/// </para>
		/// <para class="body">
		/// <b>ResetSubItemAppearance</b> essentially releases any resources tied to the <b>SubItemAppearance</b> and completely
		/// removes the appearance object from the control's hashtable. Disposing the object and removing it from the table follows the established
		/// mechanics of 'reset' and 'should serialize' for resetting your appearance information. 
		/// </para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubItemAppearance()
		{
			// If no holder has been created, there is nothing to reset and no notice is raised.
			if (this.HasSubItemAppearance)
			{
				this.subItemAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.SubItemAppearance);
			}
		}

		#endregion SubItemAppearance

		#region SubItemsVisibleByDefault

		/// <summary>
		/// Gets or sets a value that determines whether subitems are visible, by default, when the view is a <see cref="UltraListViewStyle.Tiles"/> list view.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// When this property is not set on the instance referenced by the TileSettings property of the control,
		/// it can also be set in the TileSettings for the item's view.
		/// </para>
		/// <para class="body">
		/// When this setting is not set for either, the control's setting will be honored.
		/// </para>
		/// </remarks>
		/// <value><b>True</b> when the list view is rendered in detail mode and in tiles view. <b>False</b> in large icon and small icon view.</value>
		[LocalizedDescription("UltraListViewTilesSettings_P_SubItemsVisibleByDefault")]
		[LocalizedCategory("LC_Behavior")]
		public bool SubItemsVisibleByDefault 
		{
			get
			{
				return this.subItemsVisibleByDefault;
			}

			set
			{
				if ( value != this.subItemsVisibleByDefault )
				{

					this.subItemsVisibleByDefault = value;

					this.NotifyPropChange( PropertyIds.SubItemsVisibleByDefault );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSubItemsVisibleByDefault()
		{
			return this.subItemsVisibleByDefault != UltraListViewTilesSettings.defaultSubItemsVisibleByDefault;
		}

		/// <summary>
		/// Resets the SubItemsVisibleByDefault to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubItemsVisibleByDefault()
		{
			this.SubItemsVisibleByDefault = UltraListViewTilesSettings.defaultSubItemsVisibleByDefault;
		}
		#endregion SubItemsVisibleByDefault

		#region Reset
		/// <summary>
		/// Resets the properties on this instance to their default values.
		/// </summary>
		protected internal override void Reset(bool includeBaseClassProperties)
		{
			if (includeBaseClassProperties)
				base.Reset();
				
			// NullText is not reset here.
			this.ResetSubItemAppearance();
			this.ResetSubItemsVisibleByDefault();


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
				|| this.ShouldSerializeSubItemAppearance()
				|| this.ShouldSerializeSubItemsVisibleByDefault();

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

			// A change coming from the root appearance is reported as a SubItemAppearance change,
			// whatever its inner PropId.
			if (propChange.Source is AppearanceBase && this.HasSubItemAppearance && propChange.Source == this.subItemAppearanceHolder.RootAppearance)
			{
				// appearance object
				propId = PropertyIds.SubItemAppearance;
			}
			else if (propChange.PropId is PropertyIds)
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
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// The holder itself is written, not the resolved appearance.
			if (this.ShouldSerializeSubItemAppearance())
				Utils.SerializeProperty(info, "SubItemAppearance", this.subItemAppearanceHolder);


			if (this.ShouldSerializeSubItemsVisibleByDefault())
				Utils.SerializeProperty(info, "SubItemsVisibleByDefault", this.subItemsVisibleByDefault);

		}

		#endregion GetObjectData

		#region Constructor for deserialization

		/// <summary>
		/// Creates an new instance of the UltraListViewTilesSettings class for deserialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		protected UltraListViewTilesSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Initialize member variables to default values.
			this.Reset(false);

			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while (siEnum.MoveNext())
			{
				SerializationEntry entry = siEnum.Current;

				switch (entry.Name)
				{
					case "SubItemAppearance":
						// The deserialized holder is not hooked to the change handler here;
						// OnDeserialization attaches it once the object graph is complete.
						this.subItemAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.subItemAppearanceHolder);
						break;
						

					case "SubItemsVisibleByDefault":
						this.subItemsVisibleByDefault = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.subItemsVisibleByDefault);
						break;

				}
			}
		}

		#endregion Constructor for deserialization

		#region OnDeserialization
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// Hooks the holder restored by the constructor; without this, changes to the
			// appearance after loading would raise no notice.
			if (null != this.subItemAppearanceHolder)
			{
				this.subItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			
			base.OnDeserialization(sender);

		}
		#endregion OnDeserialization

		#region OnDispose

		/// <summary>
		/// Overridden . Called when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{

			// The handler is removed before disposal so that the holder cannot call back into a
			// disposed object.
			if (null != this.subItemAppearanceHolder)
			{
				this.subItemAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler; 
				this.subItemAppearanceHolder = null;
			}

			// After removing notification hooks, dispose the objects 
			//
			base.OnDispose();
		}

		#endregion // OnDispose
	}
}
