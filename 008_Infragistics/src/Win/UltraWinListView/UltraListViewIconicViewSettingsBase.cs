using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;


namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Used to configure abstract settings for list views that contain icons.
	/// </summary>
    [Serializable()]	
    public abstract class UltraListViewIconicViewSettingsBase : UltraListViewSettingsBase
    {
		#region Constants

		/// <summary>
		/// -1 marks MaxLines as unset; ShouldSerializeMaxLines compares against this value, so
		/// changing it changes which stored values get persisted.
		/// </summary>
		internal static readonly int defaultMaxLines = -1;

		
		/// <summary>
		/// Alignment starts at this value and ShouldSerializeAlignment skips it, so an instance
		/// left at LeftToRight writes no Alignment entry.
		/// </summary>
		internal static readonly ItemAlignment defaultAlignment = ItemAlignment.LeftToRight;

		#endregion Constants
	
		#region Data Members


        /// <summary>
        /// TextAreaAlignment.Default is both the start value and the value that
        /// ShouldSerializeTextAreaAlignment treats as not worth persisting.
        /// </summary>
        private TextAreaAlignment textAreaAlignment = TextAreaAlignment.Default;

	
		private ItemAlignment alignment = UltraListViewIconicViewSettingsBase.defaultAlignment;
	
		/// <summary>
		/// Size.Empty means no item size was set; ShouldSerializeItemSize relies on IsEmpty, so a 0
		/// by 0 size is never persisted.
		/// </summary>
		private Size itemSize = Size.Empty;
	
		private int maxLines = UltraListViewIconicViewSettingsBase.defaultMaxLines;

		
		/// <summary>
		/// As with itemSize, Size.Empty stands for unset spacing and is never written out.
		/// </summary>
		private Size spacing = Size.Empty;
		

		#endregion // Data Members

		#region Constructor

		/// <summary>
		/// Creates an instance of the ViewSettings class.
		/// </summary>
		public UltraListViewIconicViewSettingsBase()
		{
		}

		/// <summary>
		/// Creates an instance of the <see cref="UltraListViewIconicViewSettingsBase"/> class and associates it with an <see cref="UltraListView"/> control.
		/// </summary>
		/// <param name="control">The control with which the instance of <see cref="UltraListViewSettingsBase"/> is associated.</param>
		/// <remarks>
		/// The <see cref="UltraListView"/> parameter can be null. 
		/// </remarks>
		internal UltraListViewIconicViewSettingsBase(UltraListView control) : base(control)
		{	
		}
	
		#endregion Constructor

		#region Alignment

		/// <summary>
		/// Gets or sets the alignment to use when displaying items.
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
		/// <value><b>LeftToRight</b>, which renders the list from left to right.</value>
		/// <seealso cref="UltraListViewTileCheckStyle"/>
		[LocalizedDescription("UltraListViewIconicViewSettingsBase_P_Alignment")]
		[LocalizedCategory("LC_Behavior")]
		public ItemAlignment Alignment 
		{
			get
			{
				return this.alignment;
			}

			set
			{
				// Equal values return early, so reassigning the current alignment raises no change
				// notice.
				if ( value != this.alignment )
				{

					this.alignment = value;

					this.NotifyPropChange( PropertyIds.Alignment );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAlignment()
		{
			return this.alignment != UltraListViewIconicViewSettingsBase.defaultAlignment;
		}

		/// <summary>
		/// Resets the Alignment to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAlignment()
		{
			this.Alignment = UltraListViewIconicViewSettingsBase.defaultAlignment;
		}

		#endregion Alignment

		#region ItemSize

		/// <summary>
		/// Gets or sets the size of items in the list view.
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
		/// <seealso cref="UltraListViewTileCheckStyle"/>
		[LocalizedDescription("UltraListViewIconicViewSettingsBase_P_ItemSize")]
		[LocalizedCategory("LC_Behavior")]
		public Size ItemSize 
		{
			get
			{
				return this.itemSize;
			}

			set
			{
				// Size compares by width and height, so assigning an equal size raises no notice.
				if ( value != this.itemSize )
				{

					this.itemSize = value;

					this.NotifyPropChange( PropertyIds.ItemSize );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeItemSize()
		{
			return !this.itemSize.IsEmpty;
		}

		/// <summary>
		/// Resets the ItemSize to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSize()
		{
			this.ItemSize = Size.Empty;
		}

		#endregion ItemSize

		#region MaxLines

		/// <summary>
		/// Gets or sets a value that determines how many lines text will wrap on for the item text.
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
		/// <seealso cref="UltraListViewTileCheckStyle"/>
		[LocalizedDescription("UltraListViewIconicViewSettingsBase_P_MaxLines")]
		[LocalizedCategory("LC_Behavior")]
		public int MaxLines 
		{
			get
			{
				return this.maxLines;
			}

			set
			{
				// Any int is accepted here; no range check is done, and -1 is the unset value.
				if ( value != this.maxLines )
				{

					this.maxLines = value;

					this.NotifyPropChange( PropertyIds.MaxLines );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaxLines()
		{
			return this.maxLines != UltraListViewIconicViewSettingsBase.defaultMaxLines;
		}

		/// <summary>
		/// Resets the MaxLines to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxLines()
		{
			this.MaxLines = UltraListViewIconicViewSettingsBase.defaultMaxLines;
		}

		#endregion MaxLines

		#region Spacing

		/// <summary>
		/// Gets or sets the amount of space to use between rows and columns in the list view.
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
		/// <seealso cref="UltraListViewTileCheckStyle"/>
		[LocalizedDescription("UltraListViewIconicViewSettingsBase_P_Spacing")]
		[LocalizedCategory("LC_Behavior")]
		public Size Spacing 
		{
			get
			{
				return this.spacing;
			}

			set
			{
				if ( value != this.spacing )
				{

					this.spacing = value;

					this.NotifyPropChange( PropertyIds.Spacing );
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSpacing()
		{
			return !this.spacing.IsEmpty;
		}

		/// <summary>
		/// Resets the Spacing to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpacing()
		{
			this.Spacing = Size.Empty;
		}

		#endregion Spacing
		
		#region TextAreaAlignment

        /// <summary>
        /// Gets or sets a value that determines the alignment of the text area of an item.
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
		[LocalizedDescription("UltraListViewIconicViewSettingsBase_P_TextAreaAlignment")]
		[LocalizedCategory("LC_Appearance")]
		public TextAreaAlignment TextAreaAlignment
		{
			get
			{
				return this.textAreaAlignment;
			}
			set
			{
				if (value != this.textAreaAlignment)
				{
					this.textAreaAlignment = value;
					this.NotifyPropChange(PropertyIds.TextAreaAlignment);
				}
			}
		}



		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTextAreaAlignment()
		{
			// Default is never written out, so deserialization leaves it at the value Reset(false)
			// set.
			return TextAreaAlignment.Default != this.textAreaAlignment;
		}

		/// <summary>
		/// Resets the <see cref="TextAreaAlignment"/> to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTextAreaAlignment()
		{
			this.TextAreaAlignment = TextAreaAlignment.Default;
		}
		#endregion //TextAreaAlignment

		#region Reset
		/// <summary>
		/// Resets the properties on this instance to their default values.
		/// </summary>
		protected internal virtual void Reset(bool includeBaseClassProperties)
		{
			// The virtual overload lets derived classes add their own resets; this base version
			// only forwards to the private helper.
			this.ResetHelper(includeBaseClassProperties);
		}

		/// <summary>
		/// Resets the properties on this instance to their default values.
		/// </summary>
		public override void Reset()
		{
			this.ResetHelper(true);
		}

		/// <summary>
		/// Sets each property through its setter, so every value that was not already at its
		/// default raises a change notice.
		/// </summary>
		private void ResetHelper(bool includeBaseClassProperties)
		{
			// When includeBaseClassProperties is false, only this class's properties are reset.
			// The deserialization constructor uses this because the base constructor has already
			// restored the base state.
			if (includeBaseClassProperties)
				this.ResetHelper();

			this.ResetAlignment();
			this.ResetItemSize();
			this.ResetMaxLines();
			this.ResetSpacing();
			this.ResetTextAreaAlignment();
		}
		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any of the properties of this instance should be serialized.
		/// </summary>
		public override bool ShouldSerialize()
		{
			// Returns true if any level holds a non-default value; evaluation stops at the first
			// true.
			return base.ShouldSerialize()
				|| this.ShouldSerializeAlignment()
				|| this.ShouldSerializeItemSize()
				|| this.ShouldSerializeMaxLines()
				|| this.ShouldSerializeSpacing()
				|| this.ShouldSerializeTextAreaAlignment()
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
			// PropIds of any other enum type are not re-raised here; they are still passed to the
			// base handler.
			PropertyIds propId = PropertyIds.Unused;

			if (propChange.PropId is PropertyIds)
			{
				propId = (PropertyIds)propChange.PropId;
			}

			// The sub-object change is re-raised under this object's id with the original info
			// attached, so listeners can see the inner change.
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
			// The base state is written first; the property names used here must stay distinct
			// from the base-class entry names because they share the same SerializationInfo.
			base.GetObjectData(info, context);

			// Only non-default values are written, so the reader must start from defaults. The
			// deserialization constructor does this by calling Reset(false).
			if (this.ShouldSerializeAlignment())
				Utils.SerializeProperty(info, "Alignment", this.alignment);

			if (this.ShouldSerializeItemSize())
				Utils.SerializeProperty(info, "ItemSize", this.itemSize);

			if (this.ShouldSerializeMaxLines())
				Utils.SerializeProperty(info, "MaxLines", this.maxLines);


			if (this.ShouldSerializeSpacing())
				Utils.SerializeProperty(info, "Spacing", this.spacing);



			if (this.ShouldSerializeTextAreaAlignment())
                Utils.SerializeProperty(info, "TextAreaAlignment", this.textAreaAlignment);
		}

		#endregion GetObjectData

		#region Constructor for deserialization

		/// <summary>
		/// Creates an new instance of the UltraListViewTileViewSettings class for deserialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		protected UltraListViewIconicViewSettingsBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Initialize member variables to default values.
			this.Reset(false);

			// Entries are matched by name, so their order and any unknown names do not matter; a
			// missing name keeps the default.
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while (siEnum.MoveNext())
			{
				SerializationEntry entry = siEnum.Current;

				switch (entry.Name)
				{
					case "Alignment":
						// The current field value is passed in, so it stays as is if the entry
						// cannot be converted.
						this.alignment = (ItemAlignment)Utils.DeserializeProperty(entry, typeof(ItemAlignment), this.alignment);
						break;
					case "ItemSize":
						this.itemSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.itemSize);
						break;
					case "MaxLines":
						this.maxLines = (int)Utils.DeserializeProperty(entry, typeof(int), this.maxLines);
						break;

					case "Spacing":
						this.spacing = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.spacing);
						break;
					case "TextAreaAlignment":
						// The names in these cases must match the ones GetObjectData writes
						// exactly; if a name is renamed on one side, the value silently falls back
						// to its default.
						textAreaAlignment = (TextAreaAlignment)Utils.DeserializeProperty(entry, typeof(TextAreaAlignment), this.textAreaAlignment);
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
		protected override void OnDeserialization( object sender )
		{
			base.OnDeserialization( sender );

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
