namespace Infragistics.Win.UltraWinExplorerBar
{
	using System;
	using System.ComponentModel;
	using Infragistics.Win;
	using Infragistics.Shared;
	using System.Security.Permissions;
	using System.Runtime.Serialization;

	#region UltraExplorerBarItemAppearances

	/// <summary>
	/// A class that provide access to the appearances of items.
	/// </summary>
	[Serializable()]
	[ TypeConverter( typeof(System.ComponentModel.ExpandableObjectConverter) ) ]
	public class UltraExplorerBarItemAppearances :
						Infragistics.Shared.SubObjectBase,
						ISerializable
	{
		#region Private Members

		private UltraExplorerBarItemSettings		itemSettings;

		// SSP 9/30/02
		// Changed the way appearances are stored so that collection editor can show the picture properly.
		// 
		private AppearanceHolder activeAppearanceHolder;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder editAppearanceHolder;
		private AppearanceHolder hotTrackAppearanceHolder;
		
		// SSP 8/8/03 - Group (root item) Checked Appearance
		// 
		private AppearanceHolder checkedAppearanceHolder;

		// SSP 12/15/05
		// 
		private bool isInitializing;

		#endregion // Private Members

		#region Constructor

		
		// SSP 9/30/02
		// Changed the way appearances are stored so that collection editor can show the picture properly.
		// 
		internal UltraExplorerBarItemAppearances( ) : base( )
		{
		}

		/// <summary>
		/// Holds the owning settings so ExplorerBar can reach the control and each holder can be
		/// given the control's Appearances collection.
		/// </summary>
		internal UltraExplorerBarItemAppearances( UltraExplorerBarItemSettings itemSettings )
		{
			this.itemSettings = itemSettings;
		}

		#endregion // Constructor

		#region Serialization Constructor

		/// <summary>
		/// Constructor used for deserializing a UltraExplorerBarItemAppearances object.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected UltraExplorerBarItemAppearances( SerializationInfo info, StreamingContext context )
		{
			// use the enumerator and switch on the name
			SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			// Entries are matched by name, so the order in which GetObjectData wrote them does not
			// matter. A name written by this class but never seen leaves its holder null until
			// first accessed.
			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;

				// Deserialize each object.
				switch ( entry.Name )
				{
					// appearance holder
					case "ActiveAppearance":
						// Each holder is restored without the SubObjectPropChanged hookup or a
						// collection. Initialize attaches both once the owning settings are known.
						this.activeAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case "EditAppearance":
						this.editAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case "HotTrackAppearance":
						this.hotTrackAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					// SSP 8/8/03 - Group (root item) CheckedAppearance
					// Added CheckedAppearance to the ExplorerBarItemAppearances class.
					// 
					case "CheckedAppearance":
						this.checkedAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					// deserialize the tag
					case "Tag":
						// JJD 12/2/02
						// Added a helper method to deserialize the tag
						// The name has been changed to Tag to match the behavior of other objects
						base.DeserializeTag( entry );
						break;
					// ignore any other entries
					// 
					default:
					{
						// Unknown names are skipped rather than thrown on, so a stream carrying
						// extra entries still loads.
						break;
					}
				}
			}
		}

		#endregion //Serialization Constructor

		#region ISerializable.GetObjectData
		/// <summary>
		/// Used for serializing a UltraExplorerBarItemAppearances object.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Only holders that report something to save are written, so a default appearance adds
			// no entry and deserializes back to a null holder.
			if ( this.ShouldSerializeActiveAppearance() )
				// Use our custom serializer on ActiveAppearance.
				// 
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ActiveAppearance", this.activeAppearanceHolder );

			if ( this.ShouldSerializeAppearance() )
				// Use our custom serializer on Appearance.
				// 
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeEditAppearance() )
				// Use our custom serializer on EditAppearance.
				// 
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "EditAppearance", this.editAppearanceHolder );

			if ( this.ShouldSerializeHotTrackAppearance() )
				// Use our custom serializer on HotTrackAppearance.
				// 
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "HotTrackAppearance", this.hotTrackAppearanceHolder );

			// SSP 8/8/03 - Group (root item) Checked Appearance
			// Added CheckedAppearance to the ExplorerBarItemAppearances class.
			// 
			if ( this.ShouldSerializeCheckedAppearance( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CheckedAppearance", this.checkedAppearanceHolder );

			// serialize the tag
			// JJD 12/2/02
			// Added a helper method to serialize the tag
			// The name has been changed to Tag to match the behavior of other objects
			this.SerializeTag(info);
		}
		#endregion //ISerializable.GetObjectData

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a subordinate object notifies of a property change.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Routes a change from a holder's root appearance to the matching property id, so
			// listeners learn which of the five states changed. The Has checks come first so a
			// holder is never dereferenced while null.
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
				// A source matches at most one holder, so the first hit ends the search. A change
				// from any other source is not forwarded.
				return;
			}

			if ( this.HasActiveAppearance && this.activeAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.ActiveAppearance, propChange );
				return;
			}

			if ( this.HasEditAppearance && this.editAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.EditAppearance, propChange );
				return;
			}

			if ( this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.HotTrackAppearance, propChange );
				return;
			}

			// SSP 8/8/03 - Group (root item) Checked Appearance
			// Added CheckedAppearance to the ExplorerBarItemAppearances class.
			// 
			if ( this.HasCheckedAppearance && this.checkedAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.CheckedAppearance, propChange );
				return;
			}
		}
		#endregion // OnSubObjectPropChanged

		#region ToString
		/// <summary>
		/// Returns a text represention of the object.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			// Returns an empty string so the expandable property grid row shows no text next to
			// the type.
			return string.Empty;
		}

		#endregion // ToString
		
		#region Appearance
		/// <summary>
		/// determines the appearance used to format the item when its not active, editing or hot tracking.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBarItemAppearances_P_Appearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase Appearance
		{
			get 
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				if ( null == this.appearanceHolder )
				{
					// The holder is created lazily on first read and subscribed at once, so
					// changes made through the returned appearance are reported even before any
					// value is assigned.
					this.appearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// SSP 9/30/02
				// Set the collection so when you get a useful default for the picture in designer.
				// 
				if ( null != this.ExplorerBar )
					this.appearanceHolder.Collection = this.ExplorerBar.Appearances;

				// Reading this property allocates a holder. Use HasAppearance to test for an
				// appearance without creating one.
				return this.appearanceHolder.Appearance;
			}
			
			set
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				if ( null == this.appearanceHolder || !this.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// The collection is set before the value so the holder sees the control's
					// collection when it takes the appearance.
					if ( null != this.ExplorerBar )
						this.appearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.appearanceHolder.Appearance = value;

					// While InitializeFrom copies values, no notification is sent per property.
					if ( !this.isInitializing )
					{
						this.NotifyPropChange( PropertyIds.Appearance );
					}
				}
			}
        }

		/// <summary>
		/// Returns true if an appearance object has been allocated.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasAppearance
		{
			get 
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true to indicate that the object should be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			// SSP 9/30/02
			// Changed the way appearances are stored so that collection editor can show the picture properly.
			// 
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Appearance property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearance()
		{
			// SSP 9/30/02
			// Changed the way appearances are stored so that collection editor can show the picture properly.
			// 
			if ( this.HasAppearance )
			{
				// Reset only runs when an appearance exists, so resetting an untouched property
				// neither allocates a holder nor raises a notification.
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region ActiveAppearance
		/// <summary>
		/// determines the appearance used to format the item when its active.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBarItemAppearances_P_ActiveAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase ActiveAppearance
		{
			get 
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				if ( null == this.activeAppearanceHolder )
				{
					this.activeAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// SSP 9/30/02
				// Set the collection so when you get a useful default for the picture in designer.
				// 
				if ( null != this.ExplorerBar )
					this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.activeAppearanceHolder.Appearance;
			}
			
			set
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				if ( null == this.activeAppearanceHolder || !this.activeAppearanceHolder.HasAppearance || value != this.activeAppearanceHolder.Appearance )
				{
					if ( null == this.activeAppearanceHolder )
					{
						this.activeAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.ExplorerBar )
						this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.activeAppearanceHolder.Appearance = value;

					// Notification is suppressed during InitializeFrom, as for Appearance.
					if ( !this.isInitializing )
					{
						this.NotifyPropChange( PropertyIds.ActiveAppearance );
					}
				}
			}
        }

		/// <summary>
		/// Returns true if an appearance object has been allocated.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasActiveAppearance
		{
			get 
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				return null != this.activeAppearanceHolder && this.activeAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true to indicate that the object should be serialized.
		/// </summary>
		protected bool ShouldSerializeActiveAppearance()
		{
			// SSP 9/30/02
			// Changed the way appearances are stored so that collection editor can show the picture properly.
			// 
			return this.HasActiveAppearance && this.activeAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Appearance property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetActiveAppearance()
		{
			// SSP 9/30/02
			// Changed the way appearances are stored so that collection editor can show the picture properly.
			// 
			if ( this.HasActiveAppearance )
			{
				this.activeAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.ActiveAppearance );
			}
		}

		#endregion // ActiveAppearance

		#region EditAppearance
		/// <summary>
		/// determines the appearance used to format the item when its being edited.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBarItemAppearances_P_EditAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase EditAppearance
		{
			get 
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				if ( null == this.editAppearanceHolder )
				{
					this.editAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// SSP 9/30/02
				// Set the collection so when you get a useful default for the picture in designer.
				// 
				if ( null != this.ExplorerBar )
					this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.editAppearanceHolder.Appearance;
			}
			
			set
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				if ( null == this.editAppearanceHolder || !this.editAppearanceHolder.HasAppearance || value != this.editAppearanceHolder.Appearance )
				{
					if ( null == this.editAppearanceHolder )
					{
						this.editAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.ExplorerBar )
						this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.editAppearanceHolder.Appearance = value;

					if ( !this.isInitializing )
					{
						this.NotifyPropChange( PropertyIds.EditAppearance );
					}
				}
			}
        }

		/// <summary>
		/// Returns true if an appearance object has been allocated.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasEditAppearance
		{
			get 
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				return null != this.editAppearanceHolder && this.editAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true to indicate that the object should be serialized.
		/// </summary>
		protected bool ShouldSerializeEditAppearance()
		{
			// SSP 9/30/02
			// Changed the way appearances are stored so that collection editor can show the picture properly.
			// 
			return this.HasEditAppearance && this.editAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Appearance property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetEditAppearance()
		{
			// SSP 9/30/02
			// Changed the way appearances are stored so that collection editor can show the picture properly.
			// 
			if ( this.HasEditAppearance )
			{
				this.editAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.EditAppearance );
			}
		}
		#endregion // EditAppearance

		#region HotTrackAppearance
		/// <summary>
		/// determines the appearance used to format the item when it is being hot-tracked.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBarItemAppearances_P_HotTrackAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase HotTrackAppearance
		{
			get 
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				if ( null == this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// SSP 9/30/02
				// Set the collection so when you get a useful default for the picture in designer.
				// 
				if ( null != this.ExplorerBar )
					this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.hotTrackAppearanceHolder.Appearance;
			}
			
			set
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				if ( null == this.hotTrackAppearanceHolder || !this.hotTrackAppearanceHolder.HasAppearance || value != this.hotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceHolder )
					{
						this.hotTrackAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.ExplorerBar )
						this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.hotTrackAppearanceHolder.Appearance = value;

					if ( !this.isInitializing )
					{
						this.NotifyPropChange( PropertyIds.HotTrackAppearance );
					}
				}
			}
        }

		/// <summary>
		/// Returns true if an appearance object has been allocated.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasHotTrackAppearance
		{
			get 
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				return null != this.hotTrackAppearanceHolder && this.hotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true to indicate that the object should be serialized.
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			// SSP 9/30/02
			// Changed the way appearances are stored so that collection editor can show the picture properly.
			// 
			return this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Appearance property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetHotTrackAppearance()
		{
			// SSP 9/30/02
			// Changed the way appearances are stored so that collection editor can show the picture properly.
			// 
			if ( this.HasHotTrackAppearance )
			{
				this.hotTrackAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.HotTrackAppearance );
			}
		}

		#endregion // HotTrackAppearance

		#region CheckedAppearance

		/// <summary>
		/// Group (root item) CheckedAppearance.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBarItemAppearances_P_CheckedAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase CheckedAppearance
		{
			get 
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				if ( null == this.checkedAppearanceHolder )
				{
					this.checkedAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// SSP 9/30/02
				// Set the collection so when you get a useful default for the picture in designer.
				// 
				if ( null != this.ExplorerBar )
					this.checkedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.checkedAppearanceHolder.Appearance;
			}
			
			set
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				if ( null == this.checkedAppearanceHolder || !this.checkedAppearanceHolder.HasAppearance || value != this.checkedAppearanceHolder.Appearance )
				{
					if ( null == this.checkedAppearanceHolder )
					{
						this.checkedAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
						this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.ExplorerBar )
						this.checkedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.checkedAppearanceHolder.Appearance = value;

					if ( !this.isInitializing )
					{
						this.NotifyPropChange( PropertyIds.CheckedAppearance );
					}
				}
			}
        }

		/// <summary>
		/// Returns true if an appearance object has been allocated.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasCheckedAppearance
		{
			get 
			{
				// SSP 9/30/02
				// Changed the way appearances are stored so that collection editor can show the picture properly.
				// 
				return null != this.checkedAppearanceHolder && this.checkedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true to indicate that the object should be serialized.
		/// </summary>
		protected bool ShouldSerializeCheckedAppearance()
		{
			// SSP 9/30/02
			// Changed the way appearances are stored so that collection editor can show the picture properly.
			// 
			return this.HasCheckedAppearance && this.checkedAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Appearance property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetCheckedAppearance()
		{
			// SSP 9/30/02
			// Changed the way appearances are stored so that collection editor can show the picture properly.
			// 
			if ( this.HasCheckedAppearance )
			{
				this.checkedAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.CheckedAppearance );
			}
		}
		#endregion // CheckedAppearance
	
		#region ItemSettings

		internal UltraExplorerBarItemSettings ItemSettings
		{
			get
			{
				return this.itemSettings;
			}
		}

		#endregion // ItemSettings

		#region Item

		internal UltraExplorerBarItem Item
		{
			get
			{
				// Goes through ItemSettings without a null check, so this needs an instance built
				// with settings or passed through Initialize.
				return this.ItemSettings.Item;
			}
		}

		#endregion // Item

		#region ExplorerBar

		internal UltraExplorerBar ExplorerBar
		{
			get
			{
				// Null when no settings are attached, as with the parameterless constructor. Every
				// holder setup tests for this and then skips the collection assignment.
				return null != this.itemSettings ? this.itemSettings.ExplorerBar : null;
			}
		}

		#endregion // ExplorerBar

		#region Reset Methods

		/// <summary>
		/// Resets all properties to their default state.
		/// </summary>
		public virtual void Reset()
		{
			// reset all
			this.ResetAppearance();
			// Each Reset call notifies only if its holder has an appearance, so this may raise
			// anywhere from zero to five notifications before the tag is reset.
			this.ResetActiveAppearance();
			this.ResetEditAppearance();
			this.ResetHotTrackAppearance();
			
			// SSP 8/8/03 - Group (root item) Checked Appearance
			// Added CheckedAppearance to the ExplorerBarItemAppearances class.
			// 
			this.ResetCheckedAppearance( );

			// Call the base's version to reset tag.
			//
			base.ResetTag();
		}

		/// <summary>
		/// Used internally to determine if properties of this instance should be serialized.
		/// </summary>
		protected internal virtual bool ShouldSerialize()
		{
			// True if any one appearance or the tag has something to save. The tag counts on its
			// own, so an instance with only a tag is still persisted.
			return this.ShouldSerializeAppearance() ||
				this.ShouldSerializeActiveAppearance() ||
				this.ShouldSerializeEditAppearance() ||
				this.ShouldSerializeHotTrackAppearance() || 
				this.ShouldSerializeCheckedAppearance( )	|| base.ShouldSerializeTag( );
		}

		#endregion // Reset Methods

		#region Clone

		internal UltraExplorerBarItemAppearances Clone( )
		{
			// The clone is built without settings, so its ExplorerBar is null and its holders get
			// no collection until Initialize is called on it.
			UltraExplorerBarItemAppearances appearanceClone = new UltraExplorerBarItemAppearances( );					

			// Appearances are deep-copied through InitializeFrom, so edits to the clone do not
			// reach the source. The tag is not copied here.
			appearanceClone.InitializeFrom( this );

			return appearanceClone;
		}

		#endregion // Clone

		#region Private/Internal Methods

		/// <summary>
		/// Call this after deserialization or cloning to attach the owner. Holders created before
		/// this point get the control's collection and the change hookup here.
		/// </summary>
		internal void Initialize( UltraExplorerBarItemSettings itemSettings )
		{
			this.itemSettings = itemSettings;

			// SSP 9/30/02
			// Set the appearance collection so it use the color scheme right away. Also
			// hook into the prop change event.
			// 
			if ( null != this.ExplorerBar )
			{
				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.activeAppearanceHolder )
				{
					this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.editAppearanceHolder )
				{
					this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// SSP 8/8/03 - Group (root item) Checked Appearance
				// Added CheckedAppearance to the ExplorerBarItemAppearances class.
				// 
				if ( null != this.checkedAppearanceHolder )
				{
					this.checkedAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		// SSP 12/15/05
		// 
		internal void InitializeFrom( UltraExplorerBarItemAppearances source )
		{
			// The flag silences the per-property notifications of the setters below. The finally
			// block clears it even if a Clone throws partway, so later assignments notify again.
			this.isInitializing = true;

			try
			{
				// Only appearances the source actually has are copied. The rest of this instance
				// is left as it was, not reset.
				if ( source.HasAppearance )
					this.Appearance = (Infragistics.Win.AppearanceBase)source.Appearance.Clone( );
                
				if ( source.HasActiveAppearance )
					this.ActiveAppearance = (Infragistics.Win.AppearanceBase)source.ActiveAppearance.Clone( );

				if ( source.HasEditAppearance )
					this.EditAppearance = (Infragistics.Win.AppearanceBase)source.EditAppearance.Clone( );

				if ( source.HasHotTrackAppearance )
					this.HotTrackAppearance = (Infragistics.Win.AppearanceBase)source.HotTrackAppearance.Clone( );

				if ( source.HasCheckedAppearance )
					this.CheckedAppearance = (Infragistics.Win.AppearanceBase)source.CheckedAppearance.Clone( );
			}
			finally
			{
				this.isInitializing = false;
			}
		}

		#endregion // Private/Internal Methods
	}

	#endregion // UltraExplorerBarItemAppearances
}
