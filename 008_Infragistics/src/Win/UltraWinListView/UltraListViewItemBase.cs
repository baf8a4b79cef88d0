using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinListView;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The base class for all items that can be added to a <see cref="UltraListView"/>.
	/// </summary>
	/// <seealso cref="UltraListView"/>
	public abstract class UltraListViewItemBase : Infragistics.Shared.KeyedSubObjectBase
	{
		private AppearanceHolder appearanceHolder				= null;
		private AppearanceHolder selectedAppearanceHolder		= null;
		protected object itemValue								= null;

		/// <summary>
		/// Returns the <see cref="UltraListView"/> that owns this item.
		/// </summary>
		public abstract UltraListView Control { get; }

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="UltraListViewItemBase"/>.
		/// </summary>
		public UltraListViewItemBase()
		{ 
		}

		/// <summary>
		/// Initializes a new instance of <see cref="UltraListViewItemBase"/>.		
		/// </summary>		
		/// <param name="key">Unique key associated with the item</param>
		public UltraListViewItemBase( string key ) : base( key )
		{ 
		}

		/// <summary>
		/// Initializes a new instance of <see cref="UltraListViewItemBase"/>.		
		/// </summary>		
		/// <param name="key">Unique key associated with the item</param>
		/// <param name="value">Value associated with the item</param>
		public UltraListViewItemBase( string key, Object value ) : base( key )
		{
			this.itemValue = value;
		}

		#endregion Constructors

		#region Appearance

		/// <summary>
		/// Settings related to the appearance of the item.
		/// </summary>
		/// <remarks>For more information about the Appearance object, see the <see cref="Appearance"/>.</remarks>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "UltraListViewItemBase_P_Appearance" )]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					// no, create a new instance. Note: we're creating the
					// AppearanceHolder and attaching it to the AppearanceCollection
					// when it's first used. That way client apps get the with
					// metrics of the appearance instead of the natural size.
					//
					this.appearanceHolder = new AppearanceHolder();

					// We need to know when some property of the underlying Appearance
					// changes
					//
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Reassociate with the appropriate Collection. The appearResolve() in ResolveAppearance
				// is just looking in the appropriate appearance collection's parent and we need to
				// do it here too. Otherwise we will not have the same object that the UI-elements use
				// in their DrawParams.appearanceHolder.
				//
				if ( null == this.appearanceHolder.Collection && null != this.Control )
				{
					// Control is read twice here and may be null while the item is detached; the
					// holder then stays unattached until a later access.
					this.appearanceHolder.Collection = this.Control.Appearances; 
				}

				return this.appearanceHolder.Appearance;
			}

			set
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();

					// We need to know when some property of the underlying Appearance
					// changes
					//
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Reassociate with the appropriate Collection. The appearResolve() in ResolveAppearance
				// is just looking in the appropriate appearance collection's parent and we need to
				// do it here too. Otherwise we will not have the same object that the UI-elements use
				// in their DrawParams.appearanceHolder.
				//
				if ( null == this.appearanceHolder.Collection && null != this.Control )
				{
					this.appearanceHolder.Collection = this.Control.Appearances; 
				}

				// Compared by reference, so setting the same appearance object again raises no
				// notification. Passing null when an appearance is set still goes through the
				// assignment and notifies.
				if ( value != this.appearanceHolder.Appearance )
				{
					// Note: the subobject may already have been created, so just
					// reassign its Appearance property
					//
					this.appearanceHolder.Appearance = value;	

					// Notify consumer of the appearanceHolder property change
					//
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}
		
		/// <summary>
		/// Determines if this object contains an instance of <see cref="Appearance"/> or if its default are in use").
		/// </summary>
		/// <remarks>
		/// <p>The HasAppearance property is used determine if this object contains an actual instance of an <see cref="AppearanceBase"/> object
		/// (HasAppearance == true) or if it relies on a default instance with default settings.</p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				// Reading Appearance creates a holder, so a non-null holder alone does not mean an
				// appearance is set; the holder's own HasAppearance decides.
				return		this.appearanceHolder != null 
					&&		this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates if the <see cref="Appearance"/> property has been explicitly set and needs to be serialized
		/// </summary>
		/// <returns>True if the Appearance object has been allocated and it still needs to be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAppearance()
		{
			// HasAppearance is checked first so the holder is never touched when it is null.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Reverts <see cref="Appearance"/> settings.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			// First, see if we've instantiated an Appearance subobject
			//
			if ( this.HasAppearance )
			{
				// Yes, clear the appearanceHolder object.
				//  
				this.appearanceHolder.Reset();

				// Notify consumer of the appearanceHolder property change
				//
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion Appearance

		#region Text [Read Only]

		/// <summary>
		/// Gets the text of the <see cref="UltraListViewItemBase"/>.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public string Text
		{
			get
			{
				// Control and Value are read once so the column lookup and the formatting below
				// use the same snapshot.
				UltraListView listView = this.Control;
				object val = this.Value;

				UltraListViewSubItem subItem 
					= this as UltraListViewSubItem;

				UltraListViewColumnBase column = null;
		
				// if this is not a subitem, then try retrieving the
				// value from the Main column of the listView
				//
				if ( subItem != null )
					column = subItem.Column;
				else if ( listView != null )
					column = listView.MainColumn;

				// The editor comes from the resolved settings, so an editor inherited from a
				// higher level also formats the text.
				EmbeddableEditorBase editor 
					= column != null ?
					column.SettingsResolved.Editor : null;

				// if no editor exists, then just return the value;
				if ( editor == null )
				{
					// With no editor, a null value gives an empty string and anything else its
					// ToString result.
					return val == null ? String.Empty : val.ToString();
				}

				// Also send in the this (the item) and not just the
				// subItem.
				//
				return editor.DataValueToText( val, this.EditorOwner, this );
			}
		}

		#endregion Text [Read Only]

		#region Value

		/// <summary>
		/// Sets or gets the container for any data that you wish to associate with the <see cref="UltraListViewItemBase"/>.
		/// </summary>
		[Editor( typeof( PrimitiveTypeUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[TypeConverter( typeof( PrimitiveTypeConverter ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object Value
		{
			get
			{
				return this.itemValue;
			}

			set
			{
				// object.Equals handles nulls and value equality, so assigning an equal boxed
				// value, such as a second boxed 5, raises no Value notification.
				if ( !object.Equals( value, this.itemValue ) )
				{
					this.itemValue = value;

					// Notify of the property change
					//
					this.NotifyPropChange( PropertyIds.Value );
				}
			}
		}

		/// <summary>
		/// Indicates if the <see cref="Value"/> property has to be serialized.
		/// </summary>
		/// <returns>True if the Value object needs to be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeValue()
		{
			// Only null counts as the default; any non-null value, including an empty string or
			// zero, is serialized.
			return this.itemValue != null;
		}

		/// <summary>
		/// Resets <see cref="Value"/> to null.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetValue()
		{
			this.itemValue = null;
		}

		#endregion Value

		#region SelectedAppearance

		/// <summary>
		/// Settings related to the appearance of the item when it's in a selected state.		
		/// </summary>
		/// <remarks>For more information about the Appearance object, see the <see cref="Appearance"/>.</remarks>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "UltraListViewItemBase_P_SelectedAppearance" )]
		public AppearanceBase SelectedAppearance
		{
			get
			{
				if ( this.selectedAppearanceHolder == null )
				{
					// no, create a new instance. Note: we're creating the
					// AppearanceHolder and attaching it to the AppearanceCollection
					// when it's first used. That way client apps get the with
					// metrics of the appearance instead of the natural size.
					//
					this.selectedAppearanceHolder = new AppearanceHolder();

					// We need to know when some property of the underlying Appearance
					// changes
					//
					this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Reassociate with the appropriate Collection. The appearResolve() in ResolveAppearance
				// is just looking in the appropriate appearance collection's parent and we need to
				// do it here too. Otherwise we will not have the same object that the UI-elements use
				// in their DrawParams.appearanceHolder.
				//
				if ( null == this.selectedAppearanceHolder.Collection && null != this.Control )
				{
					this.selectedAppearanceHolder.Collection = this.Control.Appearances; 
				}

				return this.selectedAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.selectedAppearanceHolder == null )
				{
					this.selectedAppearanceHolder = new AppearanceHolder();

					// We need to know when some property of the underlying
					// ApperaneChanges
					//
					this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Reassociate with the appropriate Collection. The appearResolve() in ResolveAppearance
				// is just looking in the appropriate appearance collection's parent and we need to
				// do it here too. Otherwise we will not have the same object that the UI-elements use
				// in their DrawParams.appearanceHolder.
				//
				if ( null == this.selectedAppearanceHolder.Collection && null != this.Control )
				{
					this.selectedAppearanceHolder.Collection = this.Control.Appearances; 
				}

				if ( value != this.selectedAppearanceHolder.Appearance )
				{
					// Note: the subobject may already have been created, so just
					// reassign its Appearance property
					//
					this.selectedAppearanceHolder.Appearance = value;	

					// Notify consumer of the appearanceHolder property change
					//
					this.NotifyPropChange( PropertyIds.SelectedAppearance );
				}
			}
		}

		/// <summary>
		/// Determines if this object contains an instance of <see cref="SelectedAppearance"/> or if its default are in use").
		/// </summary>
		/// <remarks>
		/// <p>The HasAppearance property is used determine if this object contains an actual instance of an <see cref="AppearanceBase"/> object
		/// (HasSelectedAppearance == true) or if it relies on a default instance with default settings.</p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasSelectedAppearance
		{
			get
			{
				return 
					this.selectedAppearanceHolder != null && 
					this.selectedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates if the <see cref="SelectedAppearance"/> property has been explicitly set and needs to be serialized")
		/// </summary>
		/// <returns>True if the SelectedAppearance object has been allocated and it still needs to be serialized</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeSelectedAppearance()
		{
			return 
				this.HasSelectedAppearance && 
				this.selectedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Reverts <see cref="SelectedAppearance"/> settings.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedAppearance()
		{
			// First, see if we've instantiated an Appearance subobject
			//
			if ( this.HasSelectedAppearance )
			{
				// Yes, clear the appearanceHolder to revert appearance settings
				//  
				this.selectedAppearanceHolder.Reset();

				// Notify consumer of the appearanceHolder property change
				//
				this.NotifyPropChange( PropertyIds.SelectedAppearance );
			}
		}

		#endregion SelectedAppearance		

		#region Reset / ShouldSerializer

		/// <summary>
		/// Resets this <see cref="UltraListViewItemBase"/> into its default state.
		/// </summary>
		public virtual void Reset()
		{
			// The public reset always clears the value as well as the appearances and tag.
			this.Reset( true );
		}

		/// <summary>
		/// The flag gates every step: true clears both appearances, the value and the tag, in that
		/// order, and false leaves the item unchanged.
		/// </summary>
		internal void Reset( bool resetValue )
		{
			// Reset the appearanceholder which implicitly discards the
			// appearanceholder subobject if any
			//
			if ( resetValue )
				this.ResetAppearance();

			// Reset the appearanceholder which implicitly discards the
			// appearanceholder subobject if any
			//
			if ( resetValue )
				this.ResetSelectedAppearance();

			// Reset the value
			if ( resetValue )
				this.ResetValue();

			// Reset the tag
			//
			if ( resetValue )
				this.ResetTag();
		}

		/// <summary>
		/// Indicates if any properties need to be serialized.
		/// </summary>
		/// <returns>True if at least one property (e.g HasAppearance) is dirty</returns>
		/// <remarks>This method is typically used at design-time by code generation</remarks>
		public virtual bool ShouldSerialize()
		{
			// Evaluation stops at the first true, and the key counts too, so an item with only a
			// key still reports it needs serializing.
			return
				this.ShouldSerializeAppearance() ||
				this.ShouldSerializeSelectedAppearance() ||
				this.ShouldSerializeKey() ||
				this.ShouldSerializeValue() ||
				this.ShouldSerializeTag();
		}

		#endregion Reset / ShouldSerializer

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when prop change notifications are sent from a sub-object
		/// </summary>
		/// <param name="propChange">PropChange notification</param>
		/// <remarks>
		/// <p class="body">The appearanceholder has PropChange notifications turned on, so if you have a TreeAppearance
		/// appearance holder, and then change a property of its appearance, this method receives notification from the subobject 
		/// that the sub-object contains changes</p>
		/// </remarks>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Unused is the sentinel for "no property to forward". Only a recognised id is passed
			// on to consumers, but the base handler below runs in every case.
			PropertyIds propId = PropertyIds.Unused;
        
			// See if the subObject exists and if the first PropChangeInfo.Source object in the chain 
			// is the Appearance object for our appearanceholder
			//
			if ( propChange.Source is AppearanceBase
				&& this.HasAppearance
				&& propChange.Source == this.appearanceHolder.RootAppearance )
			{
				propId = PropertyIds.Appearance;
			}

			// See if the subObject exists and if the first PropChangeInfo.Source object in the chain 
			// is the Appearance object for our selectedAppearanceholder
			//
			else if ( propChange.Source is AppearanceBase
				&& this.HasSelectedAppearance
				&& propChange.Source == this.selectedAppearanceHolder.RootAppearance )
			{
				propId = PropertyIds.SelectedAppearance;
			}
			else			
			{			
				// Just verify that the property change value is indeed a PropId
				//
				if ( propChange.PropId is PropertyIds )
					propId = (PropertyIds)propChange.PropId;
			}

			// If we determined a valid prop id, then notify our consumer
			//
			if ( PropertyIds.Unused != propId )
				this.NotifyPropChange( propId, propChange );

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion OnSubObjectPropChanged

		#region InitializeFrom

		/// <summary>
		/// Initializes this item with the settings retrieved from the source item.
		/// </summary>
		/// <remarks>
		/// <p>InitializeFrom copies the settings and values from the source appearance. Values include 
		/// the actual instances of the appearanceholders and their reference to the Appearance object provided.</p>
		/// </remarks>
		protected void InitializeFrom( UltraListViewItemBase source )
		{
			// Mixing an item with a subitem is refused in both directions; other combinations are
			// copied.
			if ( source == null )
				throw new ArgumentNullException( "source" );

			if ( this is UltraListViewItem && source is UltraListViewSubItem )
				throw new Exception( SR.GetString( "Exception_CannotInitializeFromSubItem" ) );

			if ( this is UltraListViewSubItem && source is UltraListViewItem )
				throw new Exception( SR.GetString( "Exception_CannotInitializeFromItem" ) );

			// First, reset our instance
			//
			this.Reset();

			// Copy the appearance if one exists
			//
			if ( source.HasAppearance )
				this.Appearance = source.Appearance;

			// Copy the selectedappearance if one exists
			//
			if ( source.HasSelectedAppearance )
				this.SelectedAppearance = source.SelectedAppearance;

			// Copy the value(object)
			//
			this.itemValue = source.itemValue;
 
			// Copy the tagValue(object)
			//
			this.tagValue = source.tagValue;
		}

		#endregion InitializeFrom

		#region Deserialization Constructor

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected UltraListViewItemBase( SerializationInfo info, StreamingContext context )
		{
			// reset props to default
			//
			this.Reset();

			// Entries are matched by name in any order; unknown names are ignored, so data with
			// extra entries still loads.
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();
			while ( infoEnum.MoveNext() )
			{
				SerializationEntry entry = infoEnum.Current;

				switch ( entry.Name )
				{
					case "Appearance":
						// The holder is assigned directly and gets no SubObjectPropChanged handler
						// here; OnDeserialization attaches it after the whole graph is rebuilt, so
						// both steps are needed for appearance edits to reach this item after
						// loading.
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "SelectedAppearance":
						this.selectedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "Tag":
						this.Tag = Utils.DeserializeProperty( entry, typeof( object ), null );
						break;
					case "Value":
						this.itemValue = Utils.DeserializeProperty( entry, typeof( object ), null );
						break;
					// The key is handled by the base class, so it is skipped here.
					case "Key":
						// Already serialized
						break;
					// SubItems and Group are handled by the derived item class, and are skipped
					// here so this base can load both items and subitems.
					case "SubItems":
						// This won't exist for subitems, and we handle on the item class for serialization
						break;
					case "Group":
						// This won't exist for subitems, and we handle on the item class for serialization
						break;
				}
			}
		}
		#endregion Deserialization Constructor

		#region Serialization Methods

		/// <summary>
		/// Serializes the object state.
		/// </summary>
		/// <remarks>
		/// <p class="body">Object state is serialized. Only properties that are not set to their default (after deserialization) are serialized.
		/// In addtion, properties that reference sub objects, are serialized ONLY if those sub objects contain properties that have changed
		/// from their default (after deserialization). The item value is also serialized if its set ( != null ).</p>
		/// </remarks>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Each entry is written only when it differs from its default, which matches the names
			// read back by the deserialization constructor.
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeSelectedAppearance() )
				Utils.SerializeProperty( info, "SelectedAppearance", this.selectedAppearanceHolder );

			if ( this.ShouldSerializeTag() )
				this.SerializeTag( info, "Tag" );

			if ( this.ShouldSerializeValue() )
				Utils.SerializeProperty( info, "Value", this.itemValue );

		}
		#endregion Serialization Methods

		#region OnDeserialized

		/// <summary>
		/// Called when the object has been deserialized
		/// </summary>
		/// <param name="sender">Indicates who initiated the call to this method</param>
		protected virtual void OnDeserialization( object sender )
		{
			// Pairs with the deserialization constructor, which sets the holder fields without
			// subscribing. Without this, changes to a loaded appearance would raise no Appearance
			// or SelectedAppearance notification from this item.
			if ( this.appearanceHolder != null )
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( this.selectedAppearanceHolder != null )
				this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion OnDeserialized

		#region OnDispose

		/// <summary>
		/// Method called on an object when it's being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Cleanup the appearance subobject
			//
			if ( this.appearanceHolder != null )
			{
				// Release our reference on the subobject
				//
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				// Set our reference to null
				//
				this.appearanceHolder = null;
			}

			// Cleanup the appearance subobject
			//
			if ( this.selectedAppearanceHolder != null )
			{
				// Release our reference on the subobject
				//
				this.selectedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				// Set our reference to null
				//
				this.selectedAppearanceHolder = null;
			}

			// The base dispose runs last, after both holders are detached.
			base.OnDispose();
		}

		#endregion OnDispose

		#region IsSubItem

		/// <summary>
		/// Returns true if the item is a subitem.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected internal abstract bool IsSubItem { get; }

		#endregion //IsSubItem

		#region EditorOwner

		/// <summary>
		/// Passed to the column's editor when the display text is formatted.
		/// </summary>
		protected internal abstract EmbeddableEditorOwnerBase EditorOwner { get; }

		#endregion //EditorOwner
	}
}
